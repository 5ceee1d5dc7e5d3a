using System.Collections.Generic;
using System.Drawing;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 聊天框内容：文字、字体、颜色，以及文字中表情和图片所占的位置
    /// </summary>
    public class ChatBoxContent
    {
        public ChatBoxContent(string text, Font font, Color color)
        {
            this.Text = text;
            this.Font = font;
            this.Color = color;
            this.PicturePositions = new List<uint>();
            this.EmotionDictionary = new Dictionary<uint, uint>();
            this.ForeignImageDictionary = new Dictionary<uint, Image>();
        }

        public string Text { get; }

        public Font Font { get; }

        public Color Color { get; }

        /// <summary>
        /// 所有表情和图片在文字中的位置
        /// </summary>
        public List<uint> PicturePositions { get; }

        /// <summary>
        /// 位置 → 默认表情的编号
        /// </summary>
        public Dictionary<uint, uint> EmotionDictionary { get; }

        /// <summary>
        /// 位置 → 插入的图片
        /// </summary>
        public Dictionary<uint, Image> ForeignImageDictionary { get; }

        public void AddEmotion(uint position, uint emotionIndex)
        {
            this.EmotionDictionary[position] = emotionIndex;
        }

        public void AddForeignImage(uint position, Image image)
        {
            this.ForeignImageDictionary[position] = image;
        }
    }
}
