using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Finance;

/// <summary>
/// Keyless lookup row. The tests expect exactly three companies.
/// </summary>
[Keyless]
public class FinanceCompanyModel
{
    public int fin_c_id { get; set; }
    public string? fin_c_name { get; set; }
}
