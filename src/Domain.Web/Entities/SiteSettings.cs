/*
 * One settings record with a required SettingId and Key and an optional Value and Index.
 */
using System;
using LANBERO.Domain.Common;

namespace LANBERO.Domain.Web.Entities;

public class SiteSettings : DomainEntity
{
    public required string SettingId { get; set; }
    public required string Key { get; set; }
    public string? Value { get; set; }
    public int? Index { get; set; }


    public SiteSettings() { }
}
