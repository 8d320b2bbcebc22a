using System.Linq;
using System.Net.NetworkInformation;

namespace BelriLia
{
    public class Information
    {
        public string GetUniqueIdentity()
        {
            // Takes the first interface that is up and not loopback. With none, returns an empty
            // string.
            NetworkInterface card = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            if (card == null)
            {
                return "";
            }
            return card.GetPhysicalAddress().ToString();
        }
    }
}
