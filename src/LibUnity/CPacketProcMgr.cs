/*
 * Declares a JSON conversion delegate and a raw-JSON packet processor contract.
 */
using LitJson;

namespace LibUnity
{
    public delegate object LPFN_DBF(JsonData ccData);

    public interface IPacketProc
    {
        bool Process(string szJson);
    }
}
