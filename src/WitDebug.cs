/*
 * Fans log messages out to static event subscribers; plain messages and format-plus-argument
 * messages use separate subscriber lists, and logging with no subscriber does nothing.
 */
using System;
namespace Wit {
    public delegate void WitLog(Object sMsg);
    public delegate void WitLogFmt(string sFmt, Object sMsg);



    public class WitDebug {
        //声明一个日志委托实例
        private static event WitLog eLogDelegate;
        
        private static event WitLogFmt eLogFmtDelegate;

        public static void Add(WitLog dLog) {

            eLogDelegate += dLog;
        }

        public static void AddFmt(WitLogFmt dLog) {

            eLogFmtDelegate += dLog;
        }

        /// <summary>
        /// Removes every subscriber from both lists, so later Log calls are silent until Add or
        /// AddFmt runs again.
        /// </summary>
        public static void Clear() {

            eLogDelegate = null;
            eLogFmtDelegate = null;

        }

        public static void Log(Object sMsg) {
            if (eLogDelegate != null)
            {

                eLogDelegate(sMsg);
            }
        }
        public static void Log(string sFmt, Object sMsg) {
            if (eLogFmtDelegate != null)
            {

                eLogFmtDelegate(sFmt, sMsg);
            }
        }
    }
}
