namespace DomainServices.Entities.General;

/// <summary>
/// No member has an explicit number, so each value is its position: Null is 0, frm_Setting is 1,
/// and so on.
/// </summary>
public enum ScreenType
{
    //عام
    Null,
    frm_Setting,

    //مشترك
    frm_Section,
    frm_Machine,
    frm_Technician,
    frm_TechnicianFingerPrint,
    frm_Warehouse,
    frm_SparePartCategory,
    frm_SpareParts,
    frm_Vendor,
    frm_Currency,
    frm_Customer,
    frm_Item,
    frm_ItemCategory,
    frm_LotItem_New,
    frm_Unit_Items,
    frm_Unit_SpareParts,


    //مشتريات قطع الغيار
    frm_EntryNote_FirstInventory,
    frm_EntryNote,
    frm_ExitNote,
    frm_EntryNote_WithPurchaseOrder,
    frm_TransparentInvoiceSparePart,
    frm_PurchaseOrder,
    frm_PurchaseOrderStatusEdit,
    frm_PurchaseOrderFollowUp,

    //تقارير قطع الغيار
    frm_SparePartStatment,
    frm_SparePartStock,
    frm_InputFromVendors,
    frm_ConsumptionReport,
    frm_MachineConsumption,
    frm_SparePartAtMinimum,
    frm_ExpireDate,
    frm_MostConsumedSparePartReport,

    frm_TechnicianExitNote,
    frm_PendingExitNote,

    frm_AddUser,
    frm_UserPermission,

    frm_User_Transaction,
    frm_MultiBarcodePrint,
    frm_PrintBarcode,

    frm_MainInvoice_FirstInventory,
    frm_SalesInvoiceSpinning,
    frm_MainInvoice_Purchases,
    frm_TransparentInvoice,
    frm_SalesInvoiceSparePart,

    //تقارير الغزل والنسيج
    frm_ItemStock,
    frm_ItemStatment,
    frm_ItemStockDuringPeriod,

    frm_SalesReturnInvoiceSparePart,
    frm_PurchaseReturnSparePart,

    frm_SalesReturnInvoiceSpinning,
    frm_PurchaseReturnInvoiceSpinning,

    frm_EntryInvoiceSpinning,
    frm_ExitInvoiceSpinning,

    frm_ManufacturingInvoice,
    frm_DailySpiningReport,
    frm_TechnicianConsumption,

    frm_ChangePassword,
    frm_TotalManufactoringItemsReport,
    frm_InputFromVendors_Spinning,
    frm_ItemsAtMinimum,
    frm_TotalManufactoringLotsReport,
    frm_PershiedSettlementInvoice,
    frm_LotsPershied,
    frm_AllocationRawItemsToLots,
    frm_LotDetailsReport,

    frm_ChangeUserName,
    frm_SalesReport,
    frm_ReportMostFrequentCustomers,
    frm_ReadyMaterialAndPershied_Stock,

    #region Accounting
    /// <summary>
    /// The accounting screens also take their numbers from their position, continuing from the
    /// members above.
    /// </summary>
    frm_DailyJournal,
    frm_OpeningEntry,
    frm_JournalVoucher,
    frm_AccountTree,
    frm_CheckManagement,
    frm_AccountReconciliation,
    frm_CurrencyRevaluation,

    frm_TrialBalance,
    frm_AccountStatement,
    frm_IncomeStatement,
    frm_BalanceSheet,
    frm_CashFlowStatement
    
    

    #endregion
}
