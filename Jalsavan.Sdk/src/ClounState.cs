/*
 * Three lifecycle states fixed at 0 to 2; Initial is the enum's default value.
 */
namespace Jalsavan.Sdk
{
    public enum ClounState
    {
        /// <summary>
        /// 初始化
        /// </summary>
       Initial =  0,

        /// <summary>
        /// 启动
        /// </summary>
        Running = 1,

        /// <summary>
        /// 停止
        /// </summary>
        Stopped = 2,   
    }
}
