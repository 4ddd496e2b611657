/*
 * Shared Win32 and helper routines for the game tool, all static on one class. Window capture goes
 * GetWindowDC → CreateCompatibleDC/Bitmap → PrintWindow → Bitmap. Simulated input builds packed
 * lParam values through MakeKeyLparam and MakeMouseLparam and posts them to a window handle.
 * Cookie cleanup walks the WinINet URL cache or deletes files in the Cookies folder. Settings go
 * through CreatXML and SaveElm into an XML file. The time helpers take "H:M:S" strings and turn
 * them into TimeSpans and back. Waite and delCookieFile pump Application.DoEvents so the UI keeps
 * responding during long loops.
 */
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 0414

using System;                        
using System.Drawing;                // 对象Bitmap所应用到的命名空间
using System.Net;                    // 网络操作命名空间
using System.IO;                     // IO操作命名空间
using System.Text;                   // 字符串操作所用到的命名空间
using System.Xml;                    // XML操作命名空间
using System.Web;                    // Web命名空间
using System.Windows.Forms;          // 窗体类命名空间
using System.Runtime.InteropServices;// Interop System
using Microsoft.VisualBasic;

namespace BasketballHelper
{
  static class MyAPI
    {
        /// <summary>
        /// Window message numbers for key input.
        /// </summary>
        public const int WM_KEYDOWN = 256;
        public const int WM_KEYUP = 257;
        public const int WM_CHAR = 258;

        /// <summary>
        /// Layout handed to TrackMouseEvent. cbSize must hold the struct's own size, which
        /// TraceMouseEvent fills with Marshal.SizeOf before the call.
        /// </summary>
        public struct TRACKMOUSEEVENTSTRUCTURE
        {
            public uint cbSize;
            public uint dwFlags;
            public IntPtr hwndTrack;
            public uint dwHoverTime;
        }

        /// <summary>
        /// Mouse message numbers. myMouseClick uses some of them as switch labels, so the value
        /// passed as its button argument picks the action.
        /// </summary>
        public const int WM_MOUSEMOVE = 512;
        public const int WM_LBUTTONDOWN = 513;
        public const int WM_LBUTTONUP = 514;
        public const int WM_RBUTTONDOWN = 516;
        public const int WM_RBUTTONUP = 517;
        public const int WM_MOUSELEAVE = 675;
        public const int WM_MOUSEHOVER = 673;

        /// <summary>
        /// Flags for TRACKMOUSEEVENTSTRUCTURE.dwFlags. TraceMouseEvent asks for TME_HOVER.
        /// </summary>
        public const int TME_HOVER = 1;
        public const int TME_LEAVE = 2;
        public const int TME_QUERY = 1073741824;
        public const int TME_NONCLIENT = 16;
        public const int TME_CANCEL = -2147483648;

        public const int WM_SETCURSOR = 32;

        /// <summary>
        /// wParam values for button-down messages, as myMouseClick posts them. VK_SPACE has the
        /// same value as WM_SETCURSOR, so its case in myMouseClick sends WM_SETCURSOR.
        /// </summary>
        public const int MK_LBUTTON = 1;
        public const int MK_RBUTTON = 2;

        public const int VK_SPACE = 32;

        [DllImport("gdi32.dll")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private extern static int BitBlt(
        IntPtr hdcDest, // 目标设备的句柄
        int nXDest, // 目标对象的左上角的X坐标
        int nYDest, // 目标对象的左上角的Y坐标
        int nWidth, // 目标矩形的宽度
        ref int nHeight, // 目标矩形的高度
        IntPtr hdcSrc,
        int nXSrc, // 画源对象的左上脚的X坐标
        int nYSrc, // 画源对象的左上脚的Y坐标
        uint dwRop  // 光栅的操作值
        );
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern object CopyMemory(IntPtr Destination, IntPtr Source, int Length);
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateCompatibleBitmap(
        System.IntPtr hdc,    // 画布句柄
        int nWidth,           // 宽度
        int nHeight           // 高度
        );
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateCompatibleDC(System.IntPtr hdc);
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr CreateDC(
        string lpszDriver, // 驱动名称
        string lpszDevice, // 设备名称
        string lpszOutput, // 无用，可以设定位"NULL"
        IntPtr lpInitData  // 任意的打印机数据
        );
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int DeleteDC(System.IntPtr hdc);
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hgdiobj);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool DeleteUrlCacheEntry([MarshalAs(UnmanagedType.LPTStr)] string lpszUrlFileName);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private extern static bool FindCloseUrlCache(
        System.IntPtr hEnumHandle
        );
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private extern static IntPtr FindFirstUrlCacheEntry(
        [MarshalAs(UnmanagedType.LPStr)] string lpszUrlSearchPattern,
        IntPtr lpFirstCacheEntryInfo,
        ref int lpdwFirstCacheEntryInfoBufferSize
        );
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public extern static bool FindNextUrlCacheEntry(
        System.IntPtr hEnumHandle,
        System.IntPtr lpNextCacheEntryInfo,
        ref int lpdwNextCacheEntryInfoBufferSize
        );
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        //判断窗口类名和窗口标取子窗口句柄
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr FindWindowEx(
        int hWnd1,
        int hWnd2,
        string lpsz1,
        string lpsz2
        );
        [DllImport("kernel32", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetTickCount();
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetWindowDC(System.IntPtr hwnd);
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetGetCookie(
        string url,      // 查询cookie的URL
        string name,     // 查询cookie的名称
        StringBuilder data, // 用于储存cookie的缓冲区
        ref int dataSize   // 数据缓冲区的大小
        );
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool InternetSetCookie(
        string lpszUrlName,
        //URL name can be either identify page(URL)
        string lbszCookieName,
        //cookie name
        string lpszCookieData
        //cookie data we what to i.e save
        );
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int MapVirtualKey(int wCode, int wMapType);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool PostMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool PrintWindow(System.IntPtr hwnd, System.IntPtr hdcBlt, uint nFlags);
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr SelectObject(
        System.IntPtr hdc,
        IntPtr hgdiobj
        );
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int ReleaseDC(System.IntPtr hwnd, System.IntPtr hdc);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SetCapture(int hWnd1, bool @bool);
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENTSTRUCTURE tme);
        #region 建立配置文件
        /// <summary>
        /// 建立配置文件
        /// </summary>
        /// <param name="XmlPath"></param>
        /// <param name="ElementName"></param>
        /// <returns></returns>
        private static XmlDocument CreatXML(string XmlPath, string ElementName)
        {
            // Loads the file if it is present and valid XML. Otherwise a missing, unreadable or
            // malformed file becomes a new document: a root named ElementName with empty
            // MainConfig and PlayerConfig children. The document is always saved back, so the file
            // exists once this returns.
            XmlDocument XMLDoc = new XmlDocument();
            try { XMLDoc.Load(XmlPath); }
            catch
            {
                XMLDoc.LoadXml("<" + ElementName + "><MainConfig></MainConfig><PlayerConfig></PlayerConfig></" + ElementName + ">");
            }
            XMLDoc.Save(XmlPath);
            return XMLDoc;
        }
        #endregion

        /// <summary>
        /// Fields sit at fixed offsets with every pointer taking 4 bytes. dwReserved and
        /// dwExemptDelta share offset 76 as a union, for a total size of 80.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 80)]
     
        private struct INTERNET_CACHE_ENTRY_INFO
        {
            [FieldOffset(0)]
            public uint dwStructSize;
            [FieldOffset(4)]
            public IntPtr lpszSourceUrlName;
            [FieldOffset(8)]
            public IntPtr lpszLocalFileName;
            [FieldOffset(12)]
            public uint CacheEntryType;
            [FieldOffset(16)]
            public uint dwUseCount;
            [FieldOffset(20)]
            public uint dwHitRate;
            [FieldOffset(24)]
            public uint dwSizeLow;
            [FieldOffset(28)]
            public uint dwSizeHigh;
            [FieldOffset(32)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
            [FieldOffset(40)]
            public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
            [FieldOffset(48)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
            [FieldOffset(56)]
            public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
            [FieldOffset(64)]
            public IntPtr lpHeaderInfo;
            [FieldOffset(68)]
            public uint dwHeaderInfoSize;
            [FieldOffset(72)]
            public IntPtr lpszFileExtension;
            [FieldOffset(76)]
            public uint dwReserved;
            [FieldOffset(76)]
            public uint dwExemptDelta;
        }
  
        //删除指定URL的站点COOKIE缓存
        public static void delCookieFile(string UrlName)
        {
            // Each cache entry is read in two calls: one with a null buffer to learn the needed
            // size, then one with a buffer of that size. An entry is deleted only if it has a
            // local file, its URL contains UrlName at a position past 0, and its URL contains
            // "Cookie". Any exception is swallowed, so the method gives no sign of failure.
            try
            {
                int CacheEntrySize = 0;
                FindFirstUrlCacheEntry(null, IntPtr.Zero, ref CacheEntrySize);
                IntPtr buffer = Marshal.AllocHGlobal(CacheEntrySize);
                IntPtr CacheHandle = FindFirstUrlCacheEntry(null, buffer, ref CacheEntrySize);
                if (CacheEntrySize > 0)
                {
                    INTERNET_CACHE_ENTRY_INFO ICEI;
                    ICEI = new INTERNET_CACHE_ENTRY_INFO(); ICEI = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(buffer, ICEI.GetType());
                    if (ICEI.lpszLocalFileName != IntPtr.Zero)
                    {
                        string x = Marshal.PtrToStringAuto(ICEI.lpszSourceUrlName);
                        // The single & evaluates both IndexOf calls every time, and both must
                        // hold.
                        if ((x.IndexOf(UrlName) > 0 & x.IndexOf("Cookie") >= 0))
                        {
                            DeleteUrlCacheEntry(x);
                        }
                    }
                    while (true)
                    {
                        // Resetting the size to 0 and passing a null buffer makes
                        // FindNextUrlCacheEntry only report the size. A size of 0 after that call
                        // is taken to mean the enumeration is finished.
                        CacheEntrySize = 0;
                        FindNextUrlCacheEntry(CacheHandle, IntPtr.Zero, ref CacheEntrySize);
                        // Lets the UI keep handling messages while a large cache is walked.
                        Application.DoEvents();
                        if (CacheEntrySize <= 0)
                            break;
                        IntPtr NextBuffer = Marshal.AllocHGlobal(CacheEntrySize);
                        FindNextUrlCacheEntry(CacheHandle, NextBuffer, ref CacheEntrySize);
                        ICEI = (INTERNET_CACHE_ENTRY_INFO)Marshal.PtrToStructure(NextBuffer, ICEI.GetType());
                        if ((ICEI.lpszLocalFileName != IntPtr.Zero))
                        {
                            string NextSourceUrlName = Marshal.PtrToStringAuto(ICEI.lpszSourceUrlName);
                            if ((NextSourceUrlName.IndexOf(UrlName) > 0 & NextSourceUrlName.IndexOf("Cookie") >= 0))
                            {
                                DeleteUrlCacheEntry(NextSourceUrlName);
                            }
                        }
                        // The entry's strings live in its buffer, so it is freed only once they
                        // have been read.
                        Marshal.FreeHGlobal(NextBuffer);
                        if ((CacheHandle == IntPtr.Zero))
                            break;
                    }
                    FindCloseUrlCache(CacheHandle);
                }
                Marshal.FreeHGlobal(buffer);
            }
            catch
            {
            }
        }
        //获取COOKIE的值。
        public static bool GetCookie(string url, string CookieName, ref string CookieGet)
        {
            // The builder is pre-filled with 2048 spaces so that its Length gives the buffer size
            // passed to InternetGetCookie. CookieGet receives the builder's contents, and the
            // return value is the API's success flag.
            StringBuilder sb = new StringBuilder(new string(' ', 2048));
            int datasize = sb.Length;
            bool b = MyAPI.InternetGetCookie(url, CookieName, sb, ref datasize);
            CookieGet = sb.ToString();
            return b;
        }
        /// <summary>
        /// 倒计时计算
        /// </summary>
        /// <param name="timeToC"></param>
        /// <returns></returns>
        public static string getDjs(string timeToC) {
            string djs;
            string[] tc;
            try
            {
                // Expects "H:M:S" and returns that time minus one second, with days folded into
                // the hour count. Example: "1:0:0" gives "0:59:59". "0:0:0" gives -1 second, whose
                // Seconds part is negative, so it returns "0:0:0". A string that does not parse,
                // or has fewer than three parts, is returned unchanged.
                tc = timeToC.Split(':');
                TimeSpan t1 = new TimeSpan(Convert.ToInt32(tc[0]), Convert.ToInt32(tc[1]), Convert.ToInt32(tc[2]));
                TimeSpan t2 = new TimeSpan(0, 0, 1);
                TimeSpan ts = t1 - t2;
                if(ts.Seconds<0){
                return "0:0:0";
                }
                else
                djs = ((ts.Hours) + (ts.Days) * 24).ToString() + ":" + ts.Minutes + ":" + ts.Seconds;

            }
            catch (Exception ex)
            {
                djs = timeToC;
            }
            return djs;
        }
        /// <summary>
        /// 截取返回字符串
        /// </summary>
        /// <param name="oStr">原始字符串</param>
        /// <param name="sStr">开始标记</param>
        /// <param name="eStr">结束标记</param>
        /// <returns>返回符合标记的字符串</returns>
        public static string getStrbyIndex(string oStr, string sStr, string eStr)
        {
            // Returns the text between the first sStr and the next eStr, or empty if sStr is
            // absent. Strings.Mid is 1-based, so sl is the 1-based position of the first character
            // after sStr, and eStr is searched from its 0-based index sl - 1. Example: oStr "a[xy]b",
            // sStr "[", eStr "]": IndexOf gives 1, so sl = 3. The "]" is found at 4, and
            // Mid(oStr, 3, 2) gives "xy"; "a[]b]" gives "". If eStr is not found, the
            // negative length makes Mid throw, and the catch leaves the result empty.
            string temp=string.Empty;
            try
            {
                if (oStr.IndexOf(sStr) >= 0)
                {
                    int sl = oStr.IndexOf(sStr) + Strings.Len(sStr) + 1;
                    int elen = oStr.IndexOf(eStr, sl - 1);
                    temp=Strings.Mid(oStr, sl, elen - sl + 1);
                }
            }
            catch (Exception ex)
            {
            }
            return temp;
        }

        /// <summary>
       /// 时间差计算
       /// </summary>
       /// <param name="oTime">原有时间</param>
       /// <param name="tTime">后加时间</param>
       /// <returns></returns>
        public static string getTimetonow(string oTime, string tTime)
        {
            // Subtracts tTime from oTime, both "H:M:S", and formats the result with days folded
            // into hours. Example: "2:10:0" minus "0:40:30" gives "1:29:30". A negative difference
            // yields negative parts. If either input fails to parse, the result is "0:0:10".
            string tnow;
            try
            {
                string[] othis = oTime.Split(':');
                string[] tthis = tTime.Split(':');
                TimeSpan t1 = new TimeSpan(Convert.ToInt32(othis[0]), Convert.ToInt32(othis[1]), Convert.ToInt32(othis[2]));
                TimeSpan t2 = new TimeSpan(Convert.ToInt32(tthis[0]), Convert.ToInt32(tthis[1]), Convert.ToInt32(tthis[2]));
                TimeSpan ts = t1 - t2;
                tnow = ((ts.Hours) + (ts.Days) * 24)+ ":" + ts.Minutes + ":" + ts.Seconds;

            }
            catch (Exception ex)
            {
                tnow = "0:0:10";
            }
            return tnow;

        }
        //获取指定句柄屏幕图形
        public static Bitmap GetWindow(IntPtr hwnd)
        {
            // PrintWindow draws the window into a memory bitmap, which is then copied into a
            // managed Bitmap. The size comes from Control.FromHandle, which returns null for
            // handles that do not belong to a control in this process. The null then throws, and
            // the method returns null, as it does for any other failure. On every path the memory
            // DC is deleted first, which frees the bitmap selected into it for deletion, and the
            // window DC is released.
            System.IntPtr hscrdc = System.IntPtr.Zero;
            System.IntPtr hmemdc = System.IntPtr.Zero;
            System.IntPtr hbitmap = System.IntPtr.Zero;
            try
            {
                hscrdc = GetWindowDC(hwnd);
                hmemdc = MyAPI.CreateCompatibleDC(hscrdc);
                Control ctl = Control.FromHandle(hwnd);
                hbitmap = MyAPI.CreateCompatibleBitmap(hscrdc, ctl.Width, ctl.Height);
                MyAPI.SelectObject(hmemdc, hbitmap);
                MyAPI.PrintWindow(hwnd, hmemdc, 0);
                //转换为Image类型
                Bitmap bmp = Bitmap.FromHbitmap(hbitmap);
                ctl=null;
                return bmp;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                if (hmemdc != System.IntPtr.Zero)
                    MyAPI.DeleteDC(hmemdc);
                if (hbitmap != System.IntPtr.Zero)
                    MyAPI.DeleteObject(hbitmap);
                if (hscrdc != System.IntPtr.Zero)
                    MyAPI.ReleaseDC(hwnd, hscrdc);
            }
        }

        /// <summary>
        /// KeyDown和KeyUp消息时lParam的参数
        /// </summary>
        /// <param name="VirtualKey"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private static int MakeKeyLparam(int VirtualKey, int msg)
        {
            // Packs a key-message lParam as hex digits. The top byte is 00 for a key-down or C0
            // otherwise. The next byte is the scan code that MapVirtualKey (type 0) gives for
            // VirtualKey. The low word is a repeat count of 1. Example: a scan code of 0x1E gives
            // 0x001E0001 for a key-down.
            string tempStr;
            if (msg == WM_KEYDOWN)
            {
                tempStr = "00";
            }
            else
            {
                tempStr = "C0";
            }
            long tempLng;
            tempLng = MapVirtualKey(VirtualKey, 0);
            string tempStr2;
            // Right(…, 2) keeps only the low two hex digits, so the scan code always takes exactly
            // one byte.
            tempStr2 = Strings.Right("00" + Conversion.Hex(tempLng), 2);
            tempStr = tempStr + tempStr2 + "0001";
            return (int)Math.Round(Conversion.Val("&H" + tempStr));
        }

        /// <summary>
        /// MouseOVER 和MouseMove消息时LParam的值
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private static int MakeMouseLparam(int x, int y)
        {
            // Packs coordinates with y in the high word and x in the low word. Each is cut to its
            // last four hex digits, so only the low 16 bits survive. Example: x = 945 (0x3B1), y =
            // 595 (0x253) gives "025303B1" = 38994865.
            string tempStrx;
            string tempStry;
            tempStrx = Strings.Right("0000" + Conversion.Hex(x), 4);
            tempStry = Strings.Right("0000" + Conversion.Hex(y), 4);
            return (int)Math.Round(Conversion.Val("&H" + tempStry + tempStrx));
        }
        /// <summary>
        /// Sends synchronously, so it returns only after the target window has handled the message.
        /// The bool result comes back boxed as object.
        /// </summary>
        public static object MessageSender(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            return SendMessage(hWnd, Msg, wParam, lParam);
        }

        /// <summary>
        /// 模拟键盘按键
        /// </summary>
        /// <param name="hwd"></param>
        /// <param name="Vkey"></param>
        public static void myKeyClick(System.IntPtr hwd, int Vkey)
        {
            // Both messages are posted rather than sent, so the call returns at once. The target
            // receives the key-down before the key-up.
            PostMessage(hwd, WM_KEYDOWN, (IntPtr)Vkey, (IntPtr)MakeKeyLparam(Vkey, WM_KEYDOWN));
            PostMessage(hwd, WM_KEYUP, (IntPtr)Vkey, (IntPtr)MakeKeyLparam(Vkey, WM_KEYUP));
        }

        /// <summary>
        /// 模拟鼠标动作
        /// </summary>
        /// <param name="Hwd"></param>
        /// <param name="button"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="back"></param>
        public static void myMouseClick(IntPtr Hwd, int button, int x, int y, bool back = true)
        {
            // button picks the action. WM_LBUTTONDOWN posts a full left click (down with
            // MK_LBUTTON, then up). WM_RBUTTONUP posts a full right click. WM_MOUSEMOVE posts a
            // move only. WM_LBUTTONUP and WM_RBUTTONDOWN post nothing. Any unlisted value also
            // does nothing here, though the return click below still runs.
            switch (button)
            {
                case WM_MOUSEMOVE:
                    PostMessage(Hwd, WM_MOUSEMOVE, (IntPtr.Zero), (IntPtr)MakeMouseLparam(x, y));
                    break;
                case WM_LBUTTONDOWN:
                    PostMessage(Hwd, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, (IntPtr)MakeMouseLparam(x, y));
                    PostMessage(Hwd, WM_LBUTTONUP, (IntPtr.Zero), (IntPtr)MakeMouseLparam(x, y));
                    break;
                case WM_LBUTTONUP:
                
                    break;
                case WM_RBUTTONDOWN:

                    break;
                case WM_RBUTTONUP:
                    PostMessage(Hwd, WM_RBUTTONDOWN, (IntPtr)MK_RBUTTON, (IntPtr)MakeMouseLparam(x, y));
                    PostMessage(Hwd, WM_RBUTTONUP, (IntPtr.Zero), (IntPtr)MakeMouseLparam(x, y));
                    break;
                // VK_SPACE equals WM_SETCURSOR (32), so this case sends WM_SETCURSOR
                // synchronously, with the window itself as wParam.
                case VK_SPACE:
                    SendMessage(Hwd, WM_SETCURSOR, Hwd, (IntPtr)33554433);
                    break;

            }
            #region "回复默认鼠标点击位置"
            // By default every call ends with a left click at (945, 595) in the target's client
            // coordinates. Passing back = false skips it.
            if (back == true)
            {
                PostMessage(Hwd, WM_LBUTTONDOWN, (IntPtr)MK_LBUTTON, (IntPtr)MakeMouseLparam(945, 595));
                PostMessage(Hwd, WM_LBUTTONUP, (IntPtr.Zero), (IntPtr)MakeMouseLparam(945, 595));
            }
            #endregion
        }
        /// <summary>
        /// 读Text
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadFile(string path)
        {
            // OpenOrCreate makes an empty file when path is missing, which yields an empty string.
            // Otherwise the whole file is read into a buffer of its length and decoded as UTF-8.
            using (FileStream thisFile = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                byte[] content = new byte[Convert.ToInt32(thisFile.Length - 1) + 1];
                while (thisFile.Read(content, 0, (int)thisFile.Length) > 0)
                {
                }
                return Encoding.UTF8.GetString(content, 0, content.Length);
            }
        }

        /// <summary>
        /// 删除指定地址的COOKIE信息。
        /// </summary>
        /// <param name="CookieUrl"></param>
        /// <param name="oCookie"></param>
        /// <param name="tCookie"></param>
        /// <returns></returns>
        public static bool ReWriteCookie(string CookieUrl, string oCookie, string tCookie)
        {
            // Deletes every file in the user's Cookies folder whose lowercased name contains
            // CookieUrl at a position past 0. Because only the file name is lowercased, CookieUrl
            // matches only if it is lowercase too. The returned flag never changes from false, and
            // oCookie and tCookie are not read.
            bool RetIs = false;
            string FileName;
            string[] mycookie = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Cookies));
            for (int i = 0; i < mycookie.Length; i++)
            {
               FileName =mycookie[i];
                if (FileName.ToLower().IndexOf(CookieUrl) > 0)
                {
                    File.Delete(FileName);
                }
            }
            return RetIs;
        }
        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="XmlPath"></param>
        /// <param name="MainElm"></param>
        /// <param name="Element"></param>
        /// <param name="vlue"></param>
        public static void SaveElm(string XmlPath, string MainElm, string[] Element, string[] vlue)
        {
            // The document is always loaded, or created, from "config.xml" under the root CONFIG,
            // but it is saved to XmlPath. The two are the same file only when XmlPath names it.
            string ElementName = "CONFIG";
            XmlDocument XMLDoc = CreatXML("config.xml", ElementName);
            XmlNode RootNode = XMLDoc.SelectSingleNode(ElementName);
            XmlElement NodeXml;
            // Reuses the existing MainElm section or appends a new one under the root, so repeated
            // calls never duplicate a section.
            NodeXml = RootNode[MainElm];
            if (NodeXml == null)
            {
                NodeXml = XMLDoc.CreateElement(MainElm);
                RootNode.AppendChild(NodeXml);
            }
            // Element[i] and vlue[i] are paired by index, so vlue must be at least as long as
            // Element. An existing child has its text replaced, and a missing one is appended.
            for (short i = 0; i <= Element.Length - 1; i++)
            {
                XmlElement NewElement = NodeXml[Element[i]];
                if (NewElement == null)
                {
                    XmlElement strXml = XMLDoc.CreateElement(Element[i]);
                    strXml.InnerText = vlue[i];
                    NodeXml.AppendChild(strXml);
                }
                else
                {
                    NewElement.InnerText = vlue[i];
                }
            }
            XMLDoc.Save(XmlPath);
        }
        //向记事本发送按键和鼠标消息
        public static void sendTOpad()
        {
            // Finds the window with that exact title and its child of class "edit". It posts key
            // 65 to the child, then waits one second. The mouse call names WM_RBUTTONDOWN, which
            // posts nothing itself, so only the default return click at (945, 595) reaches the
            // control.
            IntPtr npad = FindWindowEx((int)FindWindow(null, "无标题 - 记事本"), 0, "edit", null);
            myKeyClick(npad, 65);
            Waite(1);
            myMouseClick(npad, WM_RBUTTONDOWN, 10, 10);

        }
        /// <summary>
        /// 时间相加
        /// </summary>
        /// <param name="time1">时间1</param>
        /// <param name="time2">时间2</param>
        /// <returns></returns>
        public static string tAddt(string time1, string time2)
        {
            // Adds two "H:M:S" times and folds days into hours. Example: "1:50:30" plus "0:20:40"
            // gives "2:11:10", and "20:0:0" plus "5:0:0" gives "25:0:0". If either input fails to
            // parse, the result is "0:15:0".
            string tAdd;
            try
            {
                string[] first = time1.Split(':');
                string[] afert = time2.Split(':');
                TimeSpan t1 = new TimeSpan(Convert.ToInt32(first[0]), Convert.ToInt32(first[1]), Convert.ToInt32(first[2]));
                TimeSpan t2 = new TimeSpan(Convert.ToInt32(afert[0]), Convert.ToInt32(afert[1]), Convert.ToInt32(afert[2]));
                TimeSpan ts = t1 + t2;
                tAdd = ((ts.Hours) + (ts.Days) * 24)+ ":" + ts.Minutes + ":" + ts.Seconds;

            }
            catch (Exception ex)
            {
                tAdd = "0:15:0";
            }
            return tAdd;
        }
        /// <summary>
        /// Asks for hover tracking (TME_HOVER) with a 50 ms hover time on hwnd. It then posts
        /// WM_MOUSEHOVER directly, with X and Y packed as for mouse messages.
        /// </summary>
        public static void TraceMouseEvent(int hwnd, int X, int Y)
        {
            TRACKMOUSEEVENTSTRUCTURE tUDT = new TRACKMOUSEEVENTSTRUCTURE();
            tUDT.cbSize = (uint)Marshal.SizeOf(tUDT.GetType());
            tUDT.dwFlags = TME_HOVER;
            tUDT.hwndTrack = (IntPtr)hwnd;
            tUDT.dwHoverTime = 50;
            TrackMouseEvent(ref tUDT);
            PostMessage((IntPtr)hwnd, WM_MOUSEHOVER, IntPtr.Zero, (IntPtr)MakeMouseLparam(X, Y));
        }
        /// <summary>
        /// Decodes the bytes as UTF-16 little-endian.
        /// </summary>
        public static string UtoStr(byte[] Ubytes)
        {
            return Encoding.Unicode.GetString(Ubytes);
        }
        /// <summary>
        /// A string holding a single double-quote character.
        /// </summary>
        public static string YH = "\"";
        /// <summary>
       /// 定义字符串格式化
       /// 仿javascript的encodeURIComponent函数
       /// </summary>
       /// <param name="strEnc">字符串</param>
       /// <returns>格式化之后的字符串</returns>
        public static string URLEncode(ref string strEnc)
        {
            // ASCII letters and digits pass through, and a space becomes "+". Every other
            // character is converted to UTF-8, and each byte is written as "%" plus two uppercase
            // hex digits. Example: "a b/é" gives "a+b%2F%C3%A9". An empty input returns "". The
            // ref argument is only read.
            string res = "";
            int ch;            
            short vbAsc = 0;
            int i;
            int k;
            int len = strEnc.Length-1;
            for (i = 0; i <= len; i = i + 1)
            {
                // A surrogate pair is taken whole, so its character is encoded as one.
                string currentEnc = strEnc.Substring(i, char.IsSurrogatePair(strEnc, i) ? 2 : 1);
                ch = Strings.Asc(currentEnc);
                if ((ch >= 48 && ch <= 57) || (ch >= 65 && ch <= 90) || (ch >= 97 && ch <= 122))
                {
                    res =res + currentEnc;
                }
                else if (ch == 32)
                {
                    res = res + "+";
                }
                else
                {
                    string wch = currentEnc;
                    var buffers = Encoding.UTF8.GetBytes(wch.ToCharArray());
                   for (k = 0; k < buffers.Length; k = k + 1)
                    {
                        vbAsc = (buffers[k]);
                       // PadLeft makes single-digit bytes two wide, so 0x0A becomes "%0A".
                       res=res+"%"+ Conversion.Hex(vbAsc).PadLeft(2, '0');
                    }
                    i = i + currentEnc.Length - 1;
                }
         }
         return res;
        }

       //线程休眠
        /// <summary>
        /// 等待秒
        /// </summary>
        /// <param name="s"></param>
        public static void Waite(int s)
        {
            // Busy-waits for s seconds while pumping Application.DoEvents, so the UI stays
            // responsive, but the thread is never idle. The subtraction is on unchecked ints, so
            // the elapsed time stays correct if the tick count wraps past int.MaxValue. A value of
            // s at or below zero returns almost at once.
            int curr;
            curr = MyAPI.GetTickCount();
            while (MyAPI.GetTickCount() - curr < s * 1000)
            {
                Application.DoEvents();
            }
            curr = 0;
        }

    }
}
