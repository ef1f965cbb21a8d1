/*
 * LocationNotificationSent is 1 and each later member adds one, so
 * Warehouse_XLiteLicencePercentUsed is 16; inserting a member mid-list shifts every value after
 * it.
 */
namespace SelsaNor_ModelLayer
{
    public enum Events
    {
        LocationNotificationSent = 1,
        PriceNotFoundNotification,
        SendLocationNotification_ForPayments,
        QuoteAcceptOrReject,
        QuoteConfirmMail,
        QuoteRejectMail,
        FMIPUnLocked_Confirmed,
        Warehouse_FMIPLocked,
        Warehouse_ForgotPassword,
        Warehouse_ReInspected,
        Warehouse_SentEmailOnLostOrStolen,
        Warehouse_TradeInComplete,
        Warehouse_UnExpectedStatus,
        Warehouse_XLiteEnterpriseUserRegistration,
        Warehouse_XLiteLicenceFullConsumed,
        Warehouse_XLiteLicencePercentUsed
    }
}
