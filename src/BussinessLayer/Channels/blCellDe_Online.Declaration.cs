using SelsaNor_ModelLayer;
using FileLogger;
using IntegrationService.MsServices;
using System.Data.SqlClient;
using System.Timers;
using System.Web;
namespace BussinessLayer.Channels
{
    public partial class blCellDe_Online : BussinessLayer.IChannel.ICellDe_Online
    {
    }
}
