namespace SelsaNor_ModelLayer
{
    public class TransactionReportNotes
    {
    }
}
