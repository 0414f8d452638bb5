/*
 * Reads and writes vehicle insurance records, insurance companies and insurance types through
 * MySQL stored procedures, plus a date-window query for a dashboard. List queries map procedure
 * rows onto entity sets of the injected DBContext. Add/edit and delete go through the context's
 * database facade and return affected-row counts. updateInsurance opens its own MySqlConnection
 * from the context's connection string and runs the procedure as a command. Every catch block
 * rethrows the caught exception.
 */
using LogManagementModels.Insurance;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;
using System.Data;

namespace LogManagementDataAccess.Common
{
    public class InsuranceDataAccess
    {
        private readonly DBContext _dbContext;

        public InsuranceDataAccess(DBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public async Task<List<InsuranceListModel>> GetInsuranceList()
        {
            try
            {
                // With no placeholders the CALL text is sent unchanged, and an empty result set
                // becomes an empty list.
                var data = await _dbContext.InsuranceList
                                .FromSqlInterpolated($"CALL getVehicleInsuranceList")
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<InsuranceListModel>> GetInsurancerFilterList(string filterText)
        {
            try
            {
                // A null filter becomes an empty string, so the procedure never receives SQL NULL
                // here.
                var parameters = new[]
                {
                    new MySqlParameter("@p_filterText", filterText ?? "")
                };

                var data = await _dbContext.InsuranceList
                               .FromSqlRaw("CALL GetInsurancerFilterList(@p_filterText)", parameters)
                               .ToListAsync();
                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<List<InsuranceCompanyModel>> GetInsuranceCompanyList()
        {
            try
            {
                var data = await _dbContext.InsuranceCompany
                                .FromSqlInterpolated($"CALL getInsuranceCompanyList")
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<InsuranceTypeModel>> GetInsuranceTypeList()
        {
            try
            {
                var data = await _dbContext.InsuranceType
                                .FromSqlInterpolated($"CALL getInsuranceTypeList")
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A single procedure handles both adding and editing; the result is the affected-row count
        /// from ExecuteSqlRawAsync.
        /// </summary>
        public async Task<int> AddEditInsurance(InsuranceAddEditModel data)
        {
            try
            {

                // Nullable fields go through as DBNull.Value, whereas ins_id and ins_type_id are
                // passed directly; the last parameter is named @in_use, without the p_ prefix, and
                // the SQL text uses that same name.
                var parameters = new[]
                {
                    new MySqlParameter("@p_ins_id", data.ins_id),
                    new MySqlParameter("@p_v_id", data.v_id ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_c_id", data.ins_c_id ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_type_id", data.ins_type_id),
                    new MySqlParameter("@p_ins_policy_no", data.ins_policy_no ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_from_date", data.ins_from_date ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_to_date", data.ins_to_date ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_amount", data.ins_amount ?? (object)DBNull.Value),
                    new MySqlParameter("@p_ins_status", data.ins_status ?? (object)DBNull.Value),
                    new MySqlParameter("@in_use",data.in_use ?? (object)DBNull.Value),
                };

                // The $ prefix has no holes to fill, so the text reaches ExecuteSqlRawAsync as a
                // plain literal and all values travel as parameters.
                int rowsAffected = await _dbContext.Database.ExecuteSqlRawAsync(
                    $"CALL insurance_add_edit_sp(@p_ins_id,@p_v_id,@p_ins_c_id,@p_ins_type_id,@p_ins_policy_no,@p_ins_from_date,@p_ins_to_date,@p_ins_amount,@p_ins_status,@in_use)",parameters);

                return rowsAffected;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the finance delete, no status output is read; the caller only gets the
        /// affected-row count.
        /// </summary>
        public async Task<int> DeleteInsurance(int insId)
        {
            try
            {
                var parameters = new[]
                {
                    new MySqlParameter("@p_ins_id", insId)
                };

                int rowsAffected = await _dbContext.Database.ExecuteSqlRawAsync(
                    $"CALL deleteInsuranceSP(@p_ins_id)",parameters);
                return rowsAffected;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<InsuranceListModel>> GetInsuranceListForDash( string fromdate30,string  todate30)
        {
            try
            {
                // The array lists the to-date first, but the CALL text binds by name, so the
                // from-date is still the procedure's first argument; null dates become SQL NULL.
                var parameters = new[]
                {
                    new MySqlParameter("@p_todate", todate30 ?? (object)DBNull.Value),
                    new MySqlParameter("@p_fromdate",fromdate30 ?? (object)DBNull.Value)
                };
                var data = await _dbContext.InsuranceList
                                .FromSqlRaw("CALL getVehicleInsuranceListForDash(@p_fromdate,@p_todate)", parameters)
                                .ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Updates only the status for one insurance id, on a connection opened from the context's
        /// connection string, and returns the ExecuteNonQueryAsync count.
        /// </summary>
        public async Task<int> updateInsurance(UpdateInsuranceModel model)
        {
            try
            {

                using var connection = new MySqlConnection(_dbContext.Database.GetConnectionString());
                await connection.OpenAsync();
                using var command = new MySqlCommand("updateInsuranceSP", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@p_ins_id", model.ins_id);
                command.Parameters.AddWithValue("@p_ins_status", model.ins_status);
                return await command.ExecuteNonQueryAsync();
                  
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

    }
}
