/*
 * An empty interface that demands no members of the types implementing it.
 */
namespace BussinessLayer.IChannel
{
    public interface ISelsaNor_Corporate
    {
    }
}
