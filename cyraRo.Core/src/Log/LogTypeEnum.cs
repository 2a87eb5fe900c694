/*
 * Lists five log kinds; LogRunTime is value zero, the default.
 */
namespace cyraRo.Log
{
    public enum LogTypeEnum
    {
        LogRunTime, LogResult, LogTextOnly, Success, Task
    }
}
