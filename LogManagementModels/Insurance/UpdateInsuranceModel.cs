namespace LogManagementModels.Insurance;

/// <summary>
/// Changes only ins_status of one insurance.
/// </summary>
public class UpdateInsuranceModel
{
    public int ins_id { get; set; }
    public int ins_status { get; set; }
}
