/*
 * Reads and writes vehicle finance records, finance companies, installment types and repayment
 * schedules through MySQL stored procedures. List methods map each procedure's result set onto an
 * entity set of the injected DBContext with raw SQL and ToListAsync. AddEditFinance runs through
 * the context's database facade and returns its affected-row count. DeleteFinance and
 * updateSchedule open their own MySqlConnection from the context's connection string. Apart from
 * the context, no state is shared between calls, and every catch block rethrows the caught
 * exception.
 */
using LogManagementModels.Finance;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using System.Data;

namespace LogManagementDataAccess.Common
{
    public class FinanceDataAccess
    {
        /// <summary>
        /// The one context used by every method, both for its mapped sets and as the source of the
        /// connection string for the hand-built commands.
        /// </summary>
        private readonly DBContext _dbContext;
        public FinanceDataAccess(DBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<List<FinanceListModel>> GetFinanceList()
        {
            try
            {
                // The interpolated string has no placeholders, so the CALL text is sent unchanged;
                // a procedure returning no rows yields an empty list, not null.
                var data = await _dbContext.FinanceList
                                           .FromSqlInterpolated($"CALL getVehicleFinanceList")
                                           .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<FinanceListModel>> GetFinanceFilterList(string filterText)
        {
            try
            {
                // A null filter is sent as an empty string rather than SQL NULL, so the procedure
                // always receives a string value.
                var parameters = new[]
                {
                    new MySqlParameter("@p_filterText", filterText ?? "")
                };

                // The @p_filterText placeholder in the SQL text binds by name to the parameter
                // built above, so the two names must stay identical.
                var data = await _dbContext.FinanceList
                               .FromSqlRaw("CALL getVehicleFinanceFilterList(@p_filterText)", parameters)
                               .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<FinanceCompanyModel>> GetFinanceCompanyList()
        {
            try
            {
                var data = await _dbContext.FinanceCompany
                                           .FromSqlInterpolated($"CALL getFinanceCompanyList")
                                           .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<FinanceInstallmentTypeModel>> GetFinanceInstallmentTypeList()
        {
            try
            {
                var data = await _dbContext.FinanceInstallmentType
                                           .FromSqlInterpolated($"CALL getFinanceInstallmentTypeList")
                                           .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// One procedure serves both insert and edit, with fin_id passed alongside the data; the
        /// result is the affected-row count reported by ExecuteSqlRawAsync.
        /// </summary>
        public async Task<int> AddEditFinance(FinanceAddEditModel data)
        {
            try
            {

                // Nullable model values are replaced with DBNull.Value so the procedure receives
                // SQL NULL for them, while fin_id and fin_ins_type_id are passed as they are.
                MySqlParameter[] parameters =
                {
                    new("@p_fin_id", data.fin_id),
                    new("@p_v_id", data.v_id ?? (object)DBNull.Value),
                    new("@p_fin_c_id", data.fin_c_id ?? (object)DBNull.Value),
                    new("@p_fin_ins_type_id", data.fin_ins_type_id),
                    new("@p_fin_start_date", data.fin_start_date ?? (object)DBNull.Value),
                    new("@p_fin_end_date", data.fin_end_date ?? (object)DBNull.Value),
                    new("@p_fin_due_date", data.fin_due_date ?? (object)DBNull.Value),
                    new("@p_fin_amount", data.fin_amount ?? (object)DBNull.Value),
                    new("@p_fin_installment_amount", data.fin_installment_amount ?? (object)DBNull.Value),
                    new("@p_fin_status", data.fin_status ?? (object)DBNull.Value),
                    new("@p_in_use", data.in_use ?? (object)DBNull.Value),
                };

                // CALL arguments are positional, so the order of placeholders here must match the
                // procedure's declared parameters; the names only tie each placeholder to an array
                // entry.
                return await _dbContext.Database.ExecuteSqlRawAsync(
                    "CALL finance_add_edit_sp(@p_fin_id,@p_v_id,@p_fin_c_id,@p_fin_ins_type_id,@p_fin_start_date,@p_fin_end_date,@p_fin_due_date,@p_fin_amount,@p_fin_installment_amount,@p_fin_status,@p_in_use)",
                    parameters
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A MySqlCommand is used here instead of the context so the procedure's output parameter
        /// can be read back after execution.
        /// </summary>
        public async Task<int> DeleteFinance(int finId)
        {
            try
            {
                // This connection is separate from the context's own and is disposed, along with
                // the command, when the method returns through the using declarations.
                using var connection = new MySqlConnection(_dbContext.Database.GetConnectionString());
                await connection.OpenAsync();

                using var command = new MySqlCommand("deletefinanceSP", connection);
                // With StoredProcedure, the command text is just the procedure name and the
                // parameters are matched by name.
                command.CommandType = CommandType.StoredProcedure;

                command.Parameters.AddWithValue("@p_fin_id", finId);

                // Declared as an Int32 output so the procedure can write a status back into it.
                MySqlParameter outputParam = new("@p_status", MySqlDbType.Int32)
                {
                    Direction = ParameterDirection.Output
                };
                command.Parameters.Add(outputParam);

                await command.ExecuteNonQueryAsync();

                // If the procedure leaves the status unset it comes back as DBNull and the method
                // returns 0; a status of 1 is returned as 1.
                return outputParam.Value != DBNull.Value
                    ? Convert.ToInt32(outputParam.Value)
                    : 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleList()
        {
            try
            {
                var data = await _dbContext.FinanceScheduleList
                                           .FromSqlInterpolated($"CALL GetFinanceScheduleList")
                                           .ToListAsync();
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Each null filter is sent as SQL NULL, and the start and end dates are passed as strings,
        /// so parsing and interpreting them is left to the procedure.
        /// </summary>
        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleFilterleList(int? v_id, int? fin_c_id, string startDate, string endDate, int? status)
        {
            try
            {
                var parameters = new[]
                {
                   new MySqlParameter("@p_v_id",v_id ?? (object)DBNull.Value),
                    new MySqlParameter("@p_fin_c_id",fin_c_id ?? (object)DBNull.Value),
                    new MySqlParameter("@p_fin_start_date", startDate ?? (object)DBNull.Value),
                    new MySqlParameter("@p_fin_end_date", endDate ?? (object)DBNull.Value),
                    new MySqlParameter("@p_status",status ?? (object)DBNull.Value)
                };

                var data = await _dbContext.FinanceScheduleList
                               .FromSqlRaw("CALL GetFinanceScheduleFilterList(@p_v_id,@p_fin_c_id,@p_fin_start_date,@p_fin_end_date,@p_status)", parameters)
                               .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets only the schedule's status for the given fin_id, on its own connection like
        /// DeleteFinance, and returns the count reported by ExecuteNonQueryAsync.
        /// </summary>
        public async Task<int> updateSchedule(updateScheduleModel model)
        {
            try
            {

                using var connection = new MySqlConnection(_dbContext.Database.GetConnectionString());
                await connection.OpenAsync();
                using var command = new MySqlCommand("updateScheduleSP", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@p_fin_id", model.fin_id);
                command.Parameters.AddWithValue("@p_fin_status", model.fin_status);
                return await command.ExecuteNonQueryAsync();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }


}
