/*
 * Pairs a required list of item ids with one warehouse id.
 */
using System;
using System.Collections.Generic;

namespace DomainServices.Dto.Spinning;
public class CompareItemAndWarehouseType_Budy
{
    public required List<Guid> ItemIdList { get; set; }
    public Guid WarehouseID { get; set; }
}
