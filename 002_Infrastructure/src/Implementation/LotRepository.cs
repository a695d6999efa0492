/*
 * Reads lot data through the shared context from InvoiceBaseRepo and builds lot views, checks and
 * reports. These cover the next lot number, one lot with its inputs and storage-keeper lines,
 * per-item category mixes, stock checks against production results, and two lot reports. The
 * reports split a lot's daily transactions or daily balances into input, output and production
 * sections, subtract kemes found on input from output, and add a production-offal list when the
 * first ManufacturingAccounterSetting row enables it. Most methods run separate EF Core queries
 * and finish grouping in memory. Three ILotRepository members are implemented explicitly and route
 * to GetById, GetLot and GetLotDetails.
 */
using DomainServices.Dto.Spinning;
using DomainServices.Entities.Spinning;
using DomainServices.Entities.SpinningEntities;
using DomainServices.Interface;
using Infrastructure.Implementation.SparePart;
using Infrastructure.Utilities;

using Microsoft.EntityFrameworkCore;
namespace Infrastructure.Implementation
{
    public partial class LotRepository : InvoiceBaseRepo<Lot>, ILotRepository
    {
        private readonly IItemRepository _itemRepository;
        private readonly IRepositoryBase<ManufacturingStockTransaction> _TransactionRepo;

        public LotRepository(
            AppDbContext context,
            IItemRepository itemRepository,
            IRepositoryBase<ManufacturingStockTransaction> transactionRepo
        ) : base(context)
        {
            _itemRepository = itemRepository;
            _TransactionRepo = transactionRepo;
        }

        /// <summary>
        /// Numbers continue from the highest No ever stored. Deleted lots are included because no
        /// IsDeleted filter applies, so a maximum of 41 gives 42.
        /// </summary>
        public  async Task<long> GetNewNo()
        {
            // The existence check comes first because MaxAsync over an empty sequence of a
            // non-nullable type throws. An empty table therefore yields 1.
            bool hasItems = await _context.Lot.AnyAsync();

            if (!hasItems)
            {
                return 1;
            }

            return  await _context.Lot.MaxAsync(x => x.No) + 1;
        }

        /// <summary>
        /// Runs as one projected query and returns null when the ID is unknown or the lot is
        /// soft-deleted. Details come from the non-deleted ManufacturingOrderInput rows whose
        /// HeaderID is the lot. Storage-keeper lines come from the lot's active transactions, each
        /// named by a lookup of its item.
        /// </summary>
        public async Task<LotDto?> GetOneLotWithDetailsAsync(Guid id)
        {
            var lot = await _context.Lot
                .Where(x => x.ID == id&&!x.IsDeleted)
                .Select(x => new LotDto
                {
                    ID = x.ID,
                    No = x.No,
                    Date = x.Date,

                    Note = x.Note,
                    IsClosed = x.IsClosed,
                    TotalAmountWeight=x.TotalWaightProduction,
                    Details = _context.ManufacturingOrderInput
                    .Include(d => d.Item)
                    .Where(d => d.HeaderID == x.ID && !d.IsDeleted)
                    .Select(d => new LotDetails
                    {
                        ID = d.ID,
                        ItemID = d.ItemID,
                        ItemNo = d.Item!.No,
                        ItemName = d.Item.Name,
                        Quantity = d.Quantity,
                        Percent=d.Percent,
                    }).ToList(),
                    StorageKeeperTransaction= _context.storage_Keeper_Transactions.Where(q=>q.LotId==id&&q.IsActive==true)
                    .Select(x=>new StorageKeeperTransactionDto
                    {
                         Id=x.Id,
                         Quantity=x.Quantity,
                         ItemName=_context.Item.Where(q=>q.ID==x.ItemId).FirstOrDefault()!.Name!,

                    })
                    .ToList()

                })
                .FirstOrDefaultAsync();

            return lot;  
        }
        /// <summary>
        /// Loads the requested items with all their manufacturing details, then groups them in
        /// memory. An empty ID list gives an empty result, and unknown or deleted IDs are dropped.
        /// </summary>
        public async Task<List<ItemMixResultDto>> CheckManufacturingItems(List<Guid> ItemIdList)
        {
            // The details are loaded whole, deleted ones included, and the deleted ones are
            // filtered out only during the in-memory grouping.
            var results = await _context.Item
                .Include(i => i.ItemManufacturingDetails)
                .Where(i => !i.IsDeleted && ItemIdList.Contains(i.ID))
                .ToListAsync();

            // نحول النتائج لشكل قابل للعرض
            var mapped = results
                .GroupBy(i => $"{i.No} - {i.Name}")
                .Select(g => new ItemMixResultDto
                {
                    ItemName = g.Key,
                    Detials = g
                        .SelectMany(x => x.ItemManufacturingDetails)
                        .Where(d => !d.IsDeleted)
                        .GroupBy(d => d.ItemCategoryID) // تجميع حسب النوع
                        .Select(d => new ItemMixResultDetailsDto
                        {
                            ItemCategoryID = d.Key,
                            Percent = d.Sum(x => x.Percent)
                        }).ToList()
                })
                .ToList();

            // Items sharing both No and Name fall into one group, so their details merge. Within a
            // group, non-deleted detail percents are summed per ItemCategoryID: rows of 60 and 40
            // in one category give 100.
            return mapped;
        }

        /// <summary>
        /// Builds three sections in fixed order (input, output, production) from the lot's daily
        /// transactions and manufacturing results, then stamps each section with the lot's No and
        /// Date.
        /// </summary>
        public async Task<List<LotReportDto>> GetDetailsReportAsync(Guid id)
        {
            // Of this header, only No and Date are used, at the end.
            var Lot=await _context.Lot.Where(x => x.ID == id).Select(q => new {q.No,q.Date,q.IsDeleted}).FirstOrDefaultAsync();

            // Kept as a query and not executed here. It gives each item's net Qty across all its
            // daily transactions, with number and name looked up from Item. Each ToList below runs
            // it again against the database.
            var ItemBalance =  _context.Lot_Daily_Transactions.Where(q => q.LotId == id)
                           .GroupBy(q => q.ItemId)
                           .Select(x => new ItemBalanceByLot
                           {
                               ItemID = x.Key,
                               ItemNo = _context.Item.Where(q => q.ID == x.Key).FirstOrDefault()!.No,
                               ItemName = _context.Item.Where(q => q.ID == x.Key).FirstOrDefault()!.Name,
                               Quantity = x.Sum(q => q.Qty)
                           });

            // An item lands on one side by the sign of its net quantity: +500 and -120 give 380,
            // listed as input. A net of zero also counts as input.
            var InputItems = ItemBalance
                           .Where(q => q.Quantity >= 0).ToList();

            // Output items keep their negative net, so the output section's totals come out
            // negative.
            var OutputItem= ItemBalance
                           .Where(q => q.Quantity < 0).ToList();



            // TotalWeight repeats Quantity for daily-transaction rows, so both totals of the input
            // and output sections are equal.
            var InputReportDto = InputItems.Select(x => new IteminLotReportDto
            {
                ItemID = x.ItemID,
                ItemName = x.ItemName,
                ItemNo = x.ItemNo,
                Quantity = x.Quantity,
                TotalWeight=x.Quantity,
                Type = "input"
                }).ToList();


            var OutputReportDto= OutputItem.Select(x => new IteminLotReportDto
            {
                ItemID=x.ItemID,
                ItemName=x.ItemName,
                ItemNo=x.ItemNo,
                Quantity=x.Quantity,
                TotalWeight=x.Quantity,
                Type="Output"
            }).ToList();


            // Production per item comes from manufacturingItemResults whose HeaderID is the lot.
            // Quantity is filled from the summed Weight and TotalWeight from the summed Quantity.
            var ProductionReportDto = _context.manufacturingItemResults
                .Include(x => x.Item)
                .Where(x => x.HeaderID ==id)
                .GroupBy(x => x.ItemID)
                .Select(x => new IteminLotReportDto
                {
                    ItemID = x.Key,
                    ItemNo=x.FirstOrDefault()!.Item!.No,
                    ItemName=x.FirstOrDefault()!.Item!.Name,
                    Quantity=x.Sum(q=>q.Weight),
                    TotalWeight=x.Sum(q=>q.Quantity),
                    Type = ItemTransactionType.Production 
                })
                .ToList();
              

            // Each section's totals are sums over its own rows, so an empty section totals 0.
            var list=new List<LotReportDto>()
            {
                new LotReportDto(){ ItemTransaction=InputReportDto,TotalItemQuantity=InputReportDto.Sum(_=>_.Quantity),
                    TransactionType=TransactionType.input,TotalAmountWeight=InputReportDto.Sum(_=>_.TotalWeight) },
                new LotReportDto(){ ItemTransaction=OutputReportDto,TotalItemQuantity=OutputReportDto.Sum(_=>_.Quantity),
                    TransactionType=TransactionType.Output,TotalAmountWeight=OutputReportDto.Sum(_=>_.TotalWeight) },
                new LotReportDto(){ ItemTransaction=ProductionReportDto,TotalItemQuantity=ProductionReportDto.Sum(_=>_.Quantity),
                    TransactionType=TransactionType.production,TotalAmountWeight=ProductionReportDto.Sum(_=>_.TotalWeight) },
            };
            // The lot must exist: for an unknown ID, Lot is null and this line throws.
            list.ForEach(x => { x.No = Lot!.No!; x.Date = Lot.Date; });
            return list;
        }
        /// <summary>
        /// Checks requested quantities against the lot's production results, running one query per
        /// requested item. An empty returned list means every item passed.
        /// </summary>
        public async Task<List<CheckMainInvoiceResult>> CheckQuantityManufacturingItemsInputLotID(Guid LotID, List<ManufacturingItemInputIDsDto> input)
        {
            List<CheckMainInvoiceResult> ResultMain=new List<CheckMainInvoiceResult>();
                foreach (var item in input)
                {
                    // Sums Quantity over the lot's results for this item. With no rows there is no
                    // group, and Items is null.
                    var Items = await _context.manufacturingItemResults
                         .Include(x => x.Item)
                          .Where(x => x.HeaderID == LotID && x.ItemID == item.ItemID)
                          .GroupBy(i => i.ItemID)
                          .Select(g => new ManufacturingItemInputIDsDto
                          {
                              ItemID = g.Key,
                              TotalQuantity = g.Sum(i => i.Quantity)
                          }).FirstOrDefaultAsync();
                    // An item with no production results in the lot adds no message, so it passes
                    // the check.
                    if (Items!=null)
                    {
                        // Only a shortfall is reported: 300 held against 350 requested adds a
                        // message, while 300 against 300 does not. The message does not name the
                        // item, so callers get one entry per short item without learning which
                        // one.
                        if (Items.TotalQuantity < item.TotalQuantity)
                        {
                            ResultMain.Add(new CheckMainInvoiceResult() { Msg = "الكمية في المخزن غير كافية" });
                        }
                    }
                    
                }


            return ResultMain;



        }


        /// <summary>
        /// Only lots not yet closed are offered, with No turned into text for display.
        /// </summary>
        public async Task<List<LotItemDto>> GetLotIdListForInvoice()
        {

            return await _context.Lot.Where(x=>x.IsClosed==false).Select(x => new LotItemDto
            {
                LotID=x.ID,
                LotNo=x.No.ToString()
            }).ToListAsync();
        }


        // The interface's lot, report and details reads go to the parts that read this product's
        // tables; the methods of the same name above and below read tables it does not have.
        Task<LotDto?> ILotRepository.GetOneLotWithDetailsAsync(Guid id) => GetById(id);
        /// <summary>
        /// Because these are explicit implementations, calls made on a LotRepository variable still
        /// resolve to the public methods, while interface calls land here.
        /// </summary>
        Task<List<LotReportDto>> ILotRepository.GetDetailsReportAsync(Guid id) => GetLot(id);
        Task<LotDetailsReportDTO> ILotRepository.LotDetailsReport(Guid LotID) => GetLotDetails(LotID);

        /// <summary>
        /// Hands this repository's context and the unchanged filter to the overload that takes a
        /// context.
        /// </summary>
        public async Task<List<LotsPershiedDTO>> GetLotsPershied(LotsPershiedDTOFilter filter)
        {
            return await GetLotsPershied(_context, filter);
        }

        /// <summary>
        /// Requires at least one ManufacturingAccounterSetting row, since FirstAsync throws when
        /// there is none, and an existing lot, since lot is dereferenced below. Input, output and
        /// production come from daily data, and the offal list is filled only when the setting
        /// enables it.
        /// </summary>
        public async Task<LotDetailsReportDTO?> LotDetailsReport(Guid LotID)
        {
            var productionOffalEnabled = (await _context.ManufacturingAccounterSetting
                .FirstAsync()).ProductionOffalEnabled;

            var lot = await _context.Lot.FirstOrDefaultAsync(x => x.ID == LotID);

            var storageKeeperInputs = await _context.storage_Keeper_Transactions
                .Include(x => x.Item)
                .Where(x => x.LotId == LotID 
                && x.Item!.CategoryName == ItemMainCategoryName.Fiber
                && x.Quantity > 0)
                .ToListAsync();

            var raisingDeliveryNotes = await _context.RaisingDeliveryNoteFactory
                .Include(x => x.RaisingDeliveryNoteFactoryDetails)
                .ThenInclude(x => x.Item)
                .Where(x => x.LotId == LotID)
                .ToListAsync();

            // Fixed item IDs for end-of-production entries. The waste, soft waste and roll foot
            // IDs are kept out of the output section.
            var Id_Lot_End_Production_Offal = enuOtherItemType.End_Production_Offal.ToGuid();
            var Id_Lot_End_Production_wates = enuOtherItemType.End_Production_Waste.ToGuid();
            var Id_Lot_End_Soft_Waste =enuOtherItemType.End_Soft_Waste.ToGuid();
            var Id_Lot_End_Roll_Foot = enuOtherItemType.End_Roll_Foot.ToGuid();

            // Both daily tables are loaded into memory with their items, because
            // LotReportSubDetails reads item names and categories from the rows.
            var lotDaillyTransactions = await _context.Lot_Daily_Transactions
                .Include(x => x.Item)
                .Where(x => x.LotId == LotID).ToListAsync();

            var lotDaillyBalances = await _context.Lot_Daily_Balance
                .Include(x => x.Item)
                .Where(x => x.LotId == LotID).ToListAsync();

            // Balances replace transactions for input only when the lot is flagged input-balanced
            // and at least one Input transaction exists. Otherwise the raw Input transactions are
            // summed.
            bool isInputBalanced = lot!.InputBalanced && lotDaillyTransactions.Any(x => x.TransactionType == LotDaillyTransactionType.Input);


            // In the balance case, every balance type other than Output counts as input.
            var input = isInputBalanced ? LotReportSubDetails(lotDaillyBalances
                .Where(x => x.TransactionType != LotDailyBalanceType.Output), LotDailyType.Balance) :
                LotReportSubDetails(lotDaillyTransactions.Where(x => x.TransactionType == LotDaillyTransactionType.Input).ToList(),
                LotDailyType.Transaction);


            // Total kemes quantity on the input side, for example 50, kept for netting against
            // output.
            var kemes = input.items!.Where(x => x.ItemCategoryName == ItemMainCategoryName.kemes).Sum(x => x.Quantity)??0;

            bool isKemesBalanced = lot!.KemesBalanced;

            // Kemes rows are then removed from input, so that section shows non-kemes items only.
            input.items =  input.items!.Where(x => x.ItemCategoryName != ItemMainCategoryName.kemes).ToList();


            // Output follows the lot's KemesBalanced flag rather than the input flag, choosing
            // balances or Output transactions, minus the three excluded end items.
            var output = isKemesBalanced ? LotReportSubDetails(lotDaillyBalances
                .Where(x => x.TransactionType == LotDailyBalanceType.Output && x.ItemId != Id_Lot_End_Production_wates
                && x.ItemId != Id_Lot_End_Soft_Waste && x.ItemId!=Id_Lot_End_Roll_Foot), LotDailyType.Balance) 
                : LotReportSubDetails(lotDaillyTransactions
                .Where(x => x.TransactionType == LotDaillyTransactionType.Output && x.ItemId != Id_Lot_End_Production_wates
                && x.ItemId != Id_Lot_End_Soft_Waste && x.ItemId != Id_Lot_End_Roll_Foot), LotDailyType.Transaction);

            // Each output kemes row is netted against input kemes: an output of 80 with 50 on
            // input becomes 30. The same kemes quantity is subtracted from Weight too.
            output.items!.Where(x => x.ItemCategoryName == ItemMainCategoryName.kemes).ToList()
                .ForEach(x => { x.Quantity = (x.Quantity ?? 0) - kemes;x.Weight= (x.Weight ?? 0) - kemes; });

            // Left as a query and stored in the result unexecuted, so it runs only when the DTO is
            // enumerated and needs the context alive then. Each item group becomes one entry whose
            // list holds one row per result, with Quantity taken from Weight; rows are not summed.
            var production = _context.manufacturingItemResults
            .Include(x => x.Item)
            .Where(x => x.HeaderID == LotID).GroupBy(x => x.ItemID)
             .Select(x => new LotReportSubDetailsDto
             {
                 items = x.Select(y => new ItemLoyReportDto
                 {
                     ItemID = y.ItemID,
                     ItemName = y.Item!.Name,
                     ItemNo = y.Item!.No,
                     Quantity = y.Weight,
                     Type = LotDailyType.Production,
                     ItemCategoryName = y.Item!.CategoryName
                 }).ToList()
             }).AsQueryable();


            // Stays empty when production offal is disabled.
            var productionOffalList = new List<ItemLoyReportDto>();


            if (productionOffalEnabled)
            {
                // Shared base for the next four queries: the lot's non-deleted rows that are
                // neither cotton nor rework.
                var productionOffal = _context.RaisingDeliveryNotePerFactory
                    .Include(x => x.Item)
                    .Where(x => x.LotId == LotID && !x.IsDeleted && !x.IsCotton && !x.IsRework)
                    .AsQueryable();

                // Pulp-hair rows tagged Cleving_Production, grouped by item number. Quantity is
                // the summed weight and Weight the summed next_Roll_Count.
                var clevingProduction = await productionOffal.Where(x => x.Item!.CategoryName == ItemMainCategoryName.PulpHair
                && x.ItemOtherName!.Where(x=>x.ItemOtherType==enuOtherItemType.Cleving_Production).Any())
                    .GroupBy(_ => _.Item!.No)
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemName = x.First().Item!.Name,
                        Quantity = x.Sum(x=>x.TotalAmountWeight),
                        Weight = x.Sum(x => x.next_Roll_Count),
                        Type = LotDailyType.Cleving_Production
                    })
                    .ToListAsync();

                productionOffalList.AddRange(clevingProduction);
               

                // Non-pulp-hair rows not marked as offal, one entry per item, with the same weight
                // and roll mapping as above.
                var otherproduction = await productionOffal.Where(x => x.Item!.CategoryName != ItemMainCategoryName.PulpHair && !x.IsOffal)
                    .GroupBy(q => q.ItemId)
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemID = x.Key,
                        ItemName = x.First().Item!.Name,
                        Quantity = x.Sum(x => x.TotalAmountWeight),
                        Weight = x.Sum(x => x.next_Roll_Count),
                        Type = LotDailyType.Production_Offal
                    }).ToListAsync();

                productionOffalList.AddRange(otherproduction);

                // Non-pulp-hair offal rows tagged End_Production_Offal, grouped by other-item ID
                // and the barcode of the first other name. Here Quantity holds the roll count and
                // Weight the weight, the reverse of the neighbouring queries.
                var offalProduction = await productionOffal.Where(x => x.Item!.CategoryName != ItemMainCategoryName.PulpHair
                 && x.IsOffal && x.ItemOtherName!
                    .Where(x => x.ItemOtherType == enuOtherItemType.End_Production_Offal).Any())
                    .GroupBy(_ => new { _.itemOtherID, _.ItemOtherName![0].Barcode })
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemName = x.First().Item!.Name,
                        Quantity = x.Sum(x => x.next_Roll_Count),
                        Weight = x.Sum(x => x.TotalAmountWeight),
                        Type = LotDailyType.Production_Offal,
                        Barcode = x.Key.Barcode
                    })
                    .ToListAsync();

                productionOffalList.AddRange(offalProduction);

                // Pulp-hair rows tagged End_Production_Offal, whatever their offal flag. A row
                // also tagged Cleving_Production is counted both here and in the cleving list.
                var pulpHairProduction = await productionOffal.Where(x => x.Item!.CategoryName == ItemMainCategoryName.PulpHair
                 && x.ItemOtherName!
                    .Where(x => x.ItemOtherType == enuOtherItemType.End_Production_Offal).Any())
                    .GroupBy(_ => new { _.itemOtherID, _.ItemOtherName![0].Barcode })
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemName = x.First().Item!.Name,
                        Quantity = x.Sum(x => x.TotalAmountWeight),
                        Weight = x.Sum(x => x.next_Roll_Count),
                        Type = LotDailyType.Production_Offal_Pulp_Hair,
                        Barcode = x.Key.Barcode
                    })
                    .ToListAsync();

                productionOffalList.AddRange(pulpHairProduction);

                // للاقطان التالفة
                var offalProductionCotton = await _context.RaisingDeliveryNotePerFactory
                    .Include(x => x.Item)
                    .Where(x => x.LotId == LotID && !x.IsDeleted && !x.IsReturned && x.IsCotton
                    && x.ItemOtherName!.Where(x => x.ItemOtherType == enuOtherItemType.End_Production_Offal).Any())
                     .GroupBy(_ => new { _.itemOtherID, _.ItemOtherName![0].Barcode })
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemName = x.First().ItemOtherName![0].ItemOtherName,
                        Quantity = x.Sum(x => x.AmounTransportWeight),
                        Weight = x.Sum(x => x.next_Roll_Count),
                        Type = LotDailyType.Production_Offal,
                        Barcode = x.Key.Barcode
                    })
                    .ToListAsync();

                // The cotton query above starts again from the full table. It takes cotton rows
                // not returned and tagged End_Production_Offal, uses AmounTransportWeight as
                // Quantity, and takes the name from the first other name.
                productionOffalList.AddRange(offalProductionCotton);
                
                // للاقطان التالفة

                var productionOffalCotton = _context.RaisingDeliveryNotePerFactory
                    .Where(x => x.LotId == LotID && !x.IsDeleted && x.IsCotton).AsQueryable();

                // Cotton offal rows tagged End_Production_Offal. Unlike the query above, this base
                // does not exclude returned rows, and it weighs by TotalAmountWeight.
                var getOfalProductionCotton = await productionOffalCotton
                    .Where(x => (bool)x.IsOffal && x.ItemOtherName!
                    .Where(x => x.ItemOtherType == enuOtherItemType.End_Production_Offal).Any())
                    .GroupBy(x => new { x.itemOtherID, x.ItemOtherName![0].Barcode })
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemName = x.First().ItemOtherName![0].ItemOtherName,
                        Quantity = x.Sum(x => x.TotalAmountWeight),
                        Weight = x.Sum(x => x.next_Roll_Count),
                        Type = LotDailyType.Production_Offal,
                        Barcode = x.Key.Barcode
                    }).ToListAsync();


                productionOffalList.AddRange(getOfalProductionCotton);

                // Same filter and grouping as the query above, differing only in Type, so each
                // group is added a second time under PulpHair.
                var getOfalProductionCottonOther = await productionOffalCotton
                  .Where(x => (bool)x.IsOffal
                   && x.ItemOtherName!
                   .Where(x => x.ItemOtherType == enuOtherItemType.End_Production_Offal).Any())
                  .GroupBy(x => new { x.itemOtherID, x.ItemOtherName![0].Barcode })
                  .Select(x => new ItemLoyReportDto
                  {
                      ItemName = x.First().ItemOtherName![0].ItemOtherName,
                      Quantity = x.Sum(x => x.TotalAmountWeight),
                      Weight = x.Sum(x => x.next_Roll_Count),
                      Type = LotDailyType.PulpHair,
                      Barcode = x.Key.Barcode
                  })
                  .ToListAsync();


                productionOffalList.AddRange(getOfalProductionCottonOther);


            }


            // Production is passed on still as a query, and Kemes carries the input total that was
            // subtracted from output.
            var List = new LotDetailsReportDTO()
            {
                LotID = LotID,
                InputBalanced = isInputBalanced,
                ProductionOffalEnabled = productionOffalEnabled,
                input = input,
                KemesBalanced = isKemesBalanced,
                Kemes = kemes,
                output = output,
                production = production,
                ProductionOffalList = productionOffalList
            };

            return List;


        }

        #region private
        /// <summary>
        /// Shared by input and output. Rows with Qty of zero or below are dropped, and the rest are
        /// grouped per item with Qty and QtyWeight summed. Item details come from the first row,
        /// which must have its Item loaded. For one item, rows of 200 and 150 give 350, while a row
        /// of -40 is ignored.
        /// </summary>
        private LotReportSubDetailsDto LotReportSubDetails(IEnumerable<LotDaillyTransactionBase> excpt, LotDailyType lotDailyType)
        {
            return new LotReportSubDetailsDto()
            {
                items = excpt.Where(x => x.Qty > 0).GroupBy(x => x.ItemId)
                    .Select(x => new ItemLoyReportDto
                    {
                        ItemID = x.First().ItemId,
                        ItemName = x.First().Item!.Name,
                        ItemNo = x.First().Item!.No,
                        Quantity = x.Sum(x => x.Qty),
                        Type = lotDailyType,
                        Weight = x.Sum(x => x.QtyWeight),
                        ItemCategoryName = x.First().Item!.CategoryName
                    }).ToList()
            };


        }


        #endregion

    }
}
