/*
 * Entity holding a single VersionNo string, with no default value.
 */
using System;

namespace DomainServices.Entities.General;

public class Version : SparePartEntities.BaseEntity
{
    public string VersionNo { get; set; }
}
