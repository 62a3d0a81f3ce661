/*
 * Contract for recording which feature a user invoked and from where. One overload takes free
 * strings and the other takes the two enums declared below.
 */
namespace ServiceDesktop.Infrastructure.Interface.Services
{
    /// <summary>
    /// 操作统计服务
    /// </summary>
    public interface IActionRecordService
    {
        /// <summary>
        /// 用户操作记录(功能入口)
        /// </summary>
        /// <param name="ActionFrom">从哪里调用(1:功能入口 2:iSD首页 3:门户浮窗)</param>
        /// <param name="ActionName">调用了什么东西(例如 热线查询,知识搜索,服务报告等)</param>
        void UserActionRecord(string ActionFrom, string ActionName);

        /// <summary>
        /// 记录客户端功能操作
        /// </summary>
        /// <param name="actionFrom">调用来源</param>
        /// <param name="actionName">调用项目</param>
        void UserActionRecord(UserActionFrom actionFrom, UserActionName actionName);
    }

    /// <summary>
    /// Values 1 to 3 match the ActionFrom codes listed for the string overload, and 4 is an extra
    /// source. The enum is int-backed, so a cast gives the code.
    /// </summary>
    public enum UserActionFrom:int
    {
        功能入口 = 1,
        iSD首页 = 2,
        门户浮窗 = 3,
        门户入口2 = 4,
    }
    /// <summary>
    /// Values run from 1 to 21 with no gaps, in groups separated by blank lines.
    /// </summary>
    public enum UserActionName:int
    {
        热线查询400 = 1,
        提交问题查询 = 2,
        ICC查询 = 3,
        服务报告查询 = 4,
        服务报告导出 = 5,
        主搜索 = 6,

        参数指南 = 7,
        常见问题 = 8,
        行业案例 = 9,
        操作手册 = 10,
        应用培训 = 11,
        行业插件 = 12,

        产品注册 = 13,
        找回服务识别码密码 = 14,
        修改服务识别码密码 = 15,
        U8补丁更新 = 16,
        补丁安装信息 = 17,
        U8补丁信息 = 18,

        客户端体检 = 19,
        U8账套体检 = 20,
        最大单据检测 = 21
    }
}
