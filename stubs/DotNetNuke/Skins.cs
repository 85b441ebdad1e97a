// Stand-in for DotNetNuke (the host program): the user controls that a skin and its skin objects derive from.
using System.Web.UI;

namespace DotNetNuke.UI.Skins
{
    public class Skin : UserControl
    {
    }

    public class SkinObjectBase : UserControl
    {
    }
}
