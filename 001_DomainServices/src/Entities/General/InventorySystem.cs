/*
 * Inventory system choices Periodic, Perpetual and ShowOnly, numbered 1 to 3.
 */
namespace DomainServices.Entities.General;


public enum InventorySystem
{
    Periodic = 1,
    Perpetual = 2,
    ShowOnly = 3
}
