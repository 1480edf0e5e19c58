// Stand-in for the IP address control library, which no package registry serves. It is a plain
// TextBox: its Text is the address exactly as the user typed it, such as "192.168.1.100".
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
    }
}
