/*
 * Gives access to a device ID, an invitation link and a log sink through one interface.
 */
namespace QuranLife.Util
{
   public interface IDeviceInfo
    {
        string DeviceId();
         string InvitationLink();
         void log(string logtext);
    }
}
