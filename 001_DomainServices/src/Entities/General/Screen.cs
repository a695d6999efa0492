/*
 * Describes one screen by Arabic name, form name, ScreenType and owning ScreenGroup, with an
 * optional table name and type number. The only constructor takes these values, so every Screen
 * must be created with them. Omitting typeEnumNumber leaves TypeEnumNumber null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DomainServices.Entities.SparePartEntities;
namespace DomainServices.Entities.General;
public class Screen : BaseEntity
{
    public Screen(string arabicName, string frmName, ScreenType type, Guid screenGroupID, string tableName = "", int? typeEnumNumber = null)
    {
        ArabicName = arabicName;
        FrmName = frmName;
        Type = type;
        ScreenGroupID = screenGroupID;
        TableName = tableName;
        TypeEnumNumber = typeEnumNumber;
    }

    [Required]
    public string ArabicName { get; set; }
    [Required]
    public string FrmName { get; set; }
    public ScreenType Type { get; set; }
    public Guid ScreenGroupID { get; set; }
    public ScreenGroup? ScreenGroup { get; set; }
    public string? TableName { get; set; }

    public int? TypeEnumNumber { get; set; }
}
