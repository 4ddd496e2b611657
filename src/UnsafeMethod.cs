/*
 * Exposes milliseconds since system start through Environment.TickCount, which wraps negative
 * after about 24.9 days.
 */
using System;

namespace BasketballHelper
{
    public static class UnsafeMethod
    {
        //系统启动后的毫秒数（Mono下没有kernel32）
        public static int GetTickCount()
        {
            return Environment.TickCount;
        }
    }
}
