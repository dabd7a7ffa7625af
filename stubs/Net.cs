// Stand-in for XNA's Net (Xbox LIVE sessions), which MonoGame lacks: no session is ever made.
namespace Microsoft.Xna.Framework.Net
{
    public class NetworkSessionProperties
    {
    }
}
