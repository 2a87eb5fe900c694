/*
 * Declares WebLogHandler, a void delegate taking one LogEntity, like DbLogHander.
 */
namespace cyraRo.Log
{
    public delegate void WebLogHandler(LogEntity logEntity);
}
