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
    frm_CashFlowStatement,
    
    

    #endregion

    #region Aliases
    // Names the code uses for the values above (same numbers). New values go above this region,
    // so that their positions do not change.
    None = Null,
    Setting = frm_Setting,
    Section = frm_Section,
    Machine = frm_Machine,
    Technician = frm_Technician,
    TechnicianFingerPrint = frm_TechnicianFingerPrint,
    Warehouse = frm_Warehouse,
    SpareCategory = frm_SparePartCategory,
    Spare = frm_SpareParts,
    Vendor = frm_Vendor,
    Currency = frm_Currency,
    Customer = frm_Customer,
    Item = frm_Item,
    ItemCategory = frm_ItemCategory,
    LotItem_New = frm_LotItem_New,
    Unit_Spin = frm_Unit_Items,
    Unit_SpareParts = frm_Unit_SpareParts,
    EntryNote_FirstInventory = frm_EntryNote_FirstInventory,
    EntryNote = frm_EntryNote,
    ExitNote = frm_ExitNote,
    EntryNoteWithPurchaseOrder = frm_EntryNote_WithPurchaseOrder,
    TransfereInvoiceSparePart = frm_TransparentInvoiceSparePart,
    PurchaseOrder = frm_PurchaseOrder,
    PurchaseOrderStatusEdit = frm_PurchaseOrderStatusEdit,
    PurchaseOrderFollowUp = frm_PurchaseOrderFollowUp,
    SparePartStatment = frm_SparePartStatment,
    SparePartStock = frm_SparePartStock,
    InputFromVendors = frm_InputFromVendors,
    SparePartsConsumptionReport = frm_ConsumptionReport,
    MachineConsumption = frm_MachineConsumption,
    SparePartAtMinimum = frm_SparePartAtMinimum,
    ExpireDate = frm_ExpireDate,
    MostConsumedSparePartReport = frm_MostConsumedSparePartReport,
    ByTechnicianExitNote = frm_TechnicianExitNote,
    PendingExitNote = frm_PendingExitNote,
    AddUser = frm_AddUser,
    UserPermession = frm_UserPermission,
    User_Transaction = frm_User_Transaction,
    MultiBarcode = frm_MultiBarcodePrint,
    PrintBarcode = frm_PrintBarcode,
    FirstBalance_Main = frm_MainInvoice_FirstInventory,
    Sales_Main = frm_SalesInvoiceSpinning,
    Purchase_Main = frm_MainInvoice_Purchases,
    Transfer_Main = frm_TransparentInvoice,
    SalesInvoiceSparePart = frm_SalesInvoiceSparePart,
    ItemStock = frm_ItemStock,
    ItemStatment = frm_ItemStatment,
    ItemStock_DuringPeriod = frm_ItemStockDuringPeriod,
    SalesReturnInvoiceSparePart = frm_SalesReturnInvoiceSparePart,
    PurchaseReturnSparePart = frm_PurchaseReturnSparePart,
    SalesReturn_Main = frm_SalesReturnInvoiceSpinning,
    PurchaseReturn_Main = frm_PurchaseReturnInvoiceSpinning,
    EntryInvoiceSpinning = frm_EntryInvoiceSpinning,
    Draining_Main = frm_ExitInvoiceSpinning,
    ManufacturingInvoice = frm_ManufacturingInvoice,
    DailySpiningReport = frm_DailySpiningReport,
    TechnicianConsumption = frm_TechnicianConsumption,
    ChangePassword = frm_ChangePassword,
    TotalManufactoringItemsReport = frm_TotalManufactoringItemsReport,
    InputFromVendors_Spinning = frm_InputFromVendors_Spinning,
    RawMaterialsBelowMinimumStockQuantities = frm_ItemsAtMinimum,
    TotalManufactoringLotsReport = frm_TotalManufactoringLotsReport,
    PershiedSettlementInvoice = frm_PershiedSettlementInvoice,
    LotsPershied = frm_LotsPershied,
    AllocationRawItemsToLots = frm_AllocationRawItemsToLots,
    LotDetailsReport = frm_LotDetailsReport,
    ChangeUserName = frm_ChangeUserName,
    SalesReport = frm_SalesReport,
    MostFrequentCustomers = frm_ReportMostFrequentCustomers,
    FinishedProductAndScrapInventory = frm_ReadyMaterialAndPershied_Stock,
    DailyJournal = frm_DailyJournal,
    OpeningEntry = frm_OpeningEntry,
    JournalVoucher = frm_JournalVoucher,
    AccountTree = frm_AccountTree,
    CheckManagement = frm_CheckManagement,
    AccountReconciliation = frm_AccountReconciliation,
    CurrencyRevaluation = frm_CurrencyRevaluation,
    TrialBalance = frm_TrialBalance,
    AccountStatement = frm_AccountStatement,
    IncomeStatement = frm_IncomeStatement,
    BalanceSheet = frm_BalanceSheet,
    CashFlowStatement = frm_CashFlowStatement,
    #endregion
}
