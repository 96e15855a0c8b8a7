/*
 * Holds plain static flags for stopping, pausing and exiting tasks; each starts false and access
 * to them is not synchronized.
 */
namespace CalibrationArithmCaller
{
    /// <summary>
    /// 任务控制的全局标志，两个程序共用。
    /// </summary>
    public static class GlobalVal
    {
        public static bool StopTask;
        public static bool StopTaskClicked;
        public static bool PauseTask;
        public static bool IsExitApp;
    }
}
