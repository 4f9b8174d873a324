using UnityEngine;
namespace LibUnity
{
    /// <summary>
    /// 和服务器内容相关数据接口
    /// </summary>
    public delegate void LPFN_Packet<T>(T Packet) where T : PacketBase;
}
