/*
 * Declares the licence dongle steps: finding the device, opening a connection, seed, calculation
 * and user ID checks, and closing. Each step reports a status code through its ref uint Result.
 */
namespace Security
{
    public interface ICheckDoungle
    {
        void ResetParameters();
        void ShowMessage(string Msg, string Title);
        void CheckNet_dongle_Net();
        bool CheckExist(ref uint Result);
        bool OpenConnection(ref uint Result);
        string ReadDongleSerialNumber(ref uint Result);
        bool CheckSeed(ref uint Result);
        bool Calculate1(ref uint Result);
        bool Calculate2(ref uint Result);
        bool Calculate3(ref uint Result);
        bool CheckUserID(ref uint Result);
        void CloseConnection(ref uint Result);
    }
}
