using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Insurance;

/// <summary>
/// Keyless lookup row. The tests expect three companies here and in the drop-down.
/// </summary>
[Keyless]
public class InsuranceCompanyModel
{
    public int ins_c_id { get; set; }
    public string? ins_c_name { get; set; }
}
