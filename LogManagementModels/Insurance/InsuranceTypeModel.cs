using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Insurance;

/// <summary>
/// Keyless lookup row. The tests expect exactly two types.
/// </summary>
[Keyless]
public class InsuranceTypeModel
{
    public int ins_type_id { get; set; }
    public string? ins_type_name { get; set; }
}
