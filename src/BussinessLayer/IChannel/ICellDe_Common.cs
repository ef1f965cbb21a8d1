/*
 * An interface with no members, so implementing it requires nothing.
 */
namespace BussinessLayer.IChannel
{
    public interface ICellDe_Common
    {
    }
}
