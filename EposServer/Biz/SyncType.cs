/*
 * A value type with one flag, IsAuto, which is false by default.
 */
namespace EposServer.Biz
{
    public struct SyncType
    {
        public bool IsAuto { get; set; }
    }
}
