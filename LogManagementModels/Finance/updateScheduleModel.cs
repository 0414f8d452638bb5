namespace LogManagementModels.Finance;

/// <summary>
/// Changes only fin_status. Setting it to 1 takes the row out of the status=0 schedule filter.
/// </summary>
public class updateScheduleModel
{
    public int fin_id { get; set; }
    public int fin_status { get; set; }
}
