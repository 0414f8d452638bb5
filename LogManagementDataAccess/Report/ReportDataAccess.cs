/*
 * Fetches operation daily report rows for one vehicle and date range with a single stored
 * procedure call, and maps them to OperationDailyReportModel through the shared context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LogManagementModels.Report;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace LogManagementDataAccess.Report
{
    public class ReportDataAccess
    {
        public readonly DBContext _dbContext;

        public ReportDataAccess(DBContext dBContext)
        {
            _dbContext = dBContext;
        }

        public async Task<List<OperationDailyReportModel>> GetOperationReportData(int v_id, string fromDate, string toDate, 
            int? v_root_id, int? status)
        {
            try
            {
                // The array order differs from the CALL text, where status comes first. Values
                // fill procedure arguments by placeholder order in the CALL, so the array can be
                // reordered freely but the CALL text cannot. The nullable route id and status are
                // passed unchanged.
                MySqlParameter[] parameters = { new MySqlParameter("@p_v_id", v_id),
                new MySqlParameter("@p_from_date", fromDate),
                new MySqlParameter("@p_to_date", toDate),
                new MySqlParameter("@p_v_root_id", v_root_id),
                new MySqlParameter("@p_status", status)};

                var data = await _dbContext.OperationDailyReport
                    .FromSqlRaw("CALL OperationDailyReportData(@p_status,@p_v_id,@p_v_root_id,@p_from_date,@p_to_date)", parameters)
                    .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
