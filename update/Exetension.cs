using System;
using System.Runtime.InteropServices;

namespace update
{
    public static class Exetension
    {
        /// <summary>
        /// 转为int
        /// </summary>
        /// <param name="str">数字字符</param>
        /// <param name="_default">默认值</param>
        /// <returns></returns>
        public static int ToInt(this string str, int _default = 0)
        {
            if (int.TryParse(str, out var result))
            {
                return result;
            }
            else
            {
                return _default;
            }
        }

        /// <summary>
        /// 转换为int 
        /// </summary>
        /// <param name="obj">object</param>
        /// <param name="_default">默认值</param>
        /// <returns></returns>
        public static int ObjectToInt(this object obj, int _default = 0)
        {
            if (obj == null)
            {
                return _default;
            }
            return obj.ToString().ToInt(_default);
        }

        /// <summary>
        /// 转换为byte[]
        /// </summary>
        /// <param name="structObj">结构体</param>
        /// <returns></returns>
        public static byte[] StructToBytes(this object structObj)
        {
            //得到结构体的大小  
            int size = Marshal.SizeOf(structObj);
            //分配结构体大小的内存空间  
            IntPtr structPtr = Marshal.AllocHGlobal(size);
            try
            {
                //将结构体拷到分配好的内存空间  
                Marshal.StructureToPtr(structObj, structPtr, false);
                //创建byte数组  
                byte[] bytes = new byte[size];
                //从内存空间拷到byte数组  
                Marshal.Copy(structPtr, bytes, 0, size);
                //返回byte数组  
                return bytes;
            }
            finally
            {
                //释放内存空间  
                Marshal.FreeHGlobal(structPtr);
            }
        }
    }
}
