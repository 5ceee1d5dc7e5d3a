using System;
using System.Drawing;

namespace CCWin
{
    /// <summary>
    /// 自定义系统按钮：画在 TalteNiaMain 控制按钮左边，点击时引发窗体的 SysBottomClick
    /// </summary>
    public class CmSysButton : IDisposable
    {
        private Size size = new Size(28, 20);

        /// <summary>按钮名称</summary>
        public string Name { get; set; }

        /// <summary>按钮大小</summary>
        public Size Size
        {
            get { return size; }
            set { size = value; Repaint(); }
        }

        /// <summary>正常、悬停、按下时的图片</summary>
        public Image NormlBack { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }

        /// <summary>所属窗体（加入 SysButtonItems 时设定）</summary>
        public TalteNiaMain OwnerForm { get; set; }

        private void Repaint()
        {
            if (OwnerForm != null)
                OwnerForm.Invalidate();
        }

        /// <summary>
        /// 释放图片并脱离所属窗体
        /// </summary>
        public void Dispose()
        {
            foreach (Image image in new Image[] { NormlBack, MouseBack, DownBack })
                if (image != null)
                    image.Dispose();
            NormlBack = MouseBack = DownBack = null;
            OwnerForm = null;
        }
    }
}
