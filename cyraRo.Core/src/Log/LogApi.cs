/*
 * Declares DbLogHander, a void delegate that takes one LogEntity.
 */
namespace cyraRo.Log
{
    public delegate void DbLogHander(LogEntity logEntity);
}
