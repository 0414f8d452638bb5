namespace LogManagementModels.Insurance;

/// <summary>
/// ins_id -1 adds. ins_policy_no is the text the tests filter on.
/// </summary>
public class InsuranceAddEditModel
{
    public int ins_id { get; set; }
    public int? v_id { get; set; }
    public int? ins_c_id { get; set; }
    public int ins_type_id { get; set; }
    public string? ins_policy_no { get; set; }
    public DateTime? ins_from_date { get; set; }
    public DateTime? ins_to_date { get; set; }
    public decimal? ins_amount { get; set; }
    public int? ins_status { get; set; }
    public int? in_use { get; set; }
}
