/*
 * An empty interface in the ad plugin namespace, declaring no members.
 */
namespace GALMEZA.Plugins.Advertise.Appodeal
{
    public interface IAdListener
    {
    }
}
