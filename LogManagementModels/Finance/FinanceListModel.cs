using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Finance;

/// <summary>
/// Keyless. v_id, fin_c_id and fin_ins_type_id are non-nullable here, unlike in
/// FinanceAddEditModel, so EF Core throws reading a row with NULL in them.
/// </summary>
[Keyless]
public class FinanceListModel
{
    public int fin_id { get; set; }
    public int v_id { get; set; }
    public string? v_no { get; set; }
    public int fin_c_id { get; set; }
    public string? fin_c_name { get; set; }
    public int fin_ins_type_id { get; set; }
    public string? fin_ins_type_name { get; set; }
    public DateTime? fin_start_date { get; set; }
    public DateTime? fin_end_date { get; set; }
    public DateTime? fin_due_date { get; set; }
    public decimal? fin_amount { get; set; }
    public decimal? fin_installment_amount { get; set; }
    public int? fin_status { get; set; }
    public int? in_use { get; set; }
}
