/*
 * Saves, approves, deletes and lists log sheets and supplies the dashboard data, all through MySQL
 * stored procedures. Each write opens a separate MySqlConnection from the context's connection
 * string and calls a procedure by name. It then reads an Int32 status from the output parameter
 * p_retValue. Reads go through FromSqlRaw on the LogManageDataList or DashboardSummary sets.
 * Because writes use their own connection, they run outside any connection or transaction held by
 * the DBContext. Errors are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using LogManagementModels.Common;
using LogManagementModels.LogManagement;
using Microsoft.EntityFrameworkCore;
using MySqlConnector;

namespace LogManagementDataAccess.LogManagement
{
    public class LogManageDataAccess
    {
        /// <summary>
        /// The context comes from the caller and is never disposed here. Write methods only read
        /// its connection string.
        /// </summary>
        public readonly  DBContext _dbContext;

        public LogManageDataAccess(DBContext dBContext)
        {
            _dbContext = dBContext;
        }

        public async Task<int> SaveLogSheetData(LogManageDataModel data)
        {
            try
            {
                // A new connection is opened for each call, and the using block disposes it even
                // when the procedure throws.
                using (MySqlConnection connection = new MySqlConnection(_dbContext.Database.GetConnectionString()))
                {
                    await connection.OpenAsync();
                    using (MySqlCommand command = new MySqlCommand("SaveLogSheetData", connection))
                    {
                        // With StoredProcedure the command text is just the procedure name and
                        // parameters are bound by name, so each "@p_..." name must match an
                        // argument the procedure declares.
                        command.CommandType = CommandType.StoredProcedure;

                    // Input parameters
                    command.Parameters.AddWithValue("@p_logsheet_no", data.logsheet_no);
                        command.Parameters.AddWithValue("@p_vehicleId", data.vehicleId);
                        command.Parameters.AddWithValue("@p_driverId", data.driverId);
                        command.Parameters.AddWithValue("@p_conductorId", data.conductorId);
                        command.Parameters.AddWithValue("@p_rootId", data.rootId); 

                    // Nullable fields are turned into DBNull.Value so the procedure receives SQL
                    // NULL. Ids and amounts are sent as they are, zero included.
                    command.Parameters.AddWithValue("@p_root_up_text", data.root_up_text ?? (object)DBNull.Value);
                    command.Parameters.AddWithValue("@p_root_up_time", data.root_up_time ?? (object)DBNull.Value);
                        command.Parameters.AddWithValue("@p_rootUpAmount", data.rootUpAmount);

                    command.Parameters.AddWithValue("@p_root_down_text", data.root_down_text ?? (object)DBNull.Value);
                    command.Parameters.AddWithValue("@p_root_down_time", data.root_down_time ?? (object)DBNull.Value);

                    command.Parameters.AddWithValue("@p_rootDownAmount", data.rootDownAmount);

                        command.Parameters.AddWithValue("@p_fuelCost", data.fuelCost);
                        command.Parameters.AddWithValue("@p_fuelQty", data.fuelQty);
                        command.Parameters.AddWithValue("@p_driverCost", data.driverCost);
                        command.Parameters.AddWithValue("@p_conductorCost", data.conductorCost);
                        command.Parameters.AddWithValue("@p_dailyCost", data.dailyCost);
                        command.Parameters.AddWithValue("@p_policeCost", data.policeCost);
                        command.Parameters.AddWithValue("@p_otherCost", data.otherCost);
                        command.Parameters.AddWithValue("@p_comments", data.comments ?? (object)DBNull.Value);
                        command.Parameters.AddWithValue("@p_user_id", data.user_id);
                        // isAdd and isApprove go to the procedure as plain values, and no
                        // branching on them happens in this method.
                        command.Parameters.AddWithValue("@p_isAdd", data.isAdd);
                        command.Parameters.AddWithValue("@p_isApprove", data.isApprove);
                        command.Parameters.AddWithValue("@p_deny_reason", data.deny_reason ?? (object)DBNull.Value);
                        command.Parameters.AddWithValue("@p_root_status", data.root_status);

                        command.Parameters.AddWithValue("@p_filter_date", data.filter_date ?? (object)DBNull.Value);



                        // Output parameter
                        MySqlParameter outputParam = new MySqlParameter("@p_retValue", MySqlDbType.Int32)
                        {Direction = ParameterDirection.Output};
                        // The output parameter must be added before execution, and after
                        // ExecuteNonQueryAsync its Value holds whatever the procedure assigned to
                        // p_retValue.
                        command.Parameters.Add(outputParam);

                        await command.ExecuteNonQueryAsync();

                        // If the procedure leaves p_retValue unset, it comes back as DBNull and
                        // the method returns 0, so that result cannot be told apart from a
                        // procedure that set 0. A value of 5 set by the procedure returns 5.
                        return outputParam.Value != DBNull.Value ? Convert.ToInt32(outputParam.Value) : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Changes only the approval state of one log sheet, found by logsheet_no, and sends a
        /// missing deny reason as NULL. It follows the same connection and output-parameter pattern
        /// as SaveLogSheetData.
        /// </summary>
        public async Task<int> SaveStatusOfLogsheet(DashStatusChangeModel data)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(_dbContext.Database.GetConnectionString()))
                {
                    await connection.OpenAsync();
                    using (MySqlCommand command = new MySqlCommand("DashSaveStatusOfLogsheet", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;

                        command.Parameters.AddWithValue("@p_logsheet_no", data.logsheet_no);
                        command.Parameters.AddWithValue("@p_isApprove", data.isApprove);
                        command.Parameters.AddWithValue("@p_deny_reason", data.deny_reason ?? (object)DBNull.Value);




                        // Output parameter
                        MySqlParameter outputParam = new MySqlParameter("@p_retValue", MySqlDbType.Int32)
                        { Direction = ParameterDirection.Output };
                        command.Parameters.Add(outputParam);

                        await command.ExecuteNonQueryAsync();

                        // As in the save, an unset p_retValue returns 0.
                        return outputParam.Value != DBNull.Value ? Convert.ToInt32(outputParam.Value) : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<List<LogManageDataListModel>> getLogSheetsList(int user_id)
        {
            try
            {
                MySqlParameter[] parameters =
                {
                    new MySqlParameter(name: "@user_id",value : user_id),

                };
              List<LogManageDataListModel> data = await _dbContext.LogManageDataList
                            .FromSqlRaw($"CALL GetLogSheetDataList(@user_id)",parameters).ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Placeholders appear in the CALL text in the order the procedure expects, filter text
        /// first and then user id. That order decides which argument each value fills.
        /// </summary>
        public async Task<List<LogManageDataListModel>> GetFilterlogSheetList(string filter_text,int user_id)
        {
            try
            {
                MySqlParameter[] parameters =
                {
                    new MySqlParameter(name: "@p_filterText",value : filter_text),
                    new MySqlParameter(name: "@p_user_id",value : user_id),

                };
                List<LogManageDataListModel> data = await _dbContext.LogManageDataList
                                .FromSqlRaw($"CALL GetLogSheetDataFilterList(@p_filterText,@p_user_id)", parameters).ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes by log sheet id rather than by log sheet number and returns the procedure's
        /// status code, or 0 if the procedure sets none.
        /// </summary>
        public async Task<int> deleteLogSheet(int logId)
        {
            try
            {
                using (MySqlConnection connection = new MySqlConnection(_dbContext.Database.GetConnectionString()))
                {
                    await connection.OpenAsync();
                    using (MySqlCommand command = new MySqlCommand("DeleteLogSheetData", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;

                        // Input parameters
                        command.Parameters.AddWithValue("@p_logsheet_id", logId);
                  
                        // Output parameter
                        MySqlParameter outputParam = new MySqlParameter("@p_retValue", MySqlDbType.Int32)
                        { Direction = ParameterDirection.Output };
                        command.Parameters.Add(outputParam);

                        await command.ExecuteNonQueryAsync();

                        return outputParam.Value != DBNull.Value ? Convert.ToInt32(outputParam.Value) : 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The dates are passed as strings with no parsing here, so their format must be one that
        /// the procedure or MySQL can convert.
        /// </summary>
        public async Task<List<DashboardSummaryModel>> GetsummaryData(string fromdate,string todate)
        {
            try
            {
                MySqlParameter[] parameters =
                       {
                    new MySqlParameter(name: "@p_from_date",value : fromdate),
                    new MySqlParameter(name: "@p_to_date",value : todate),

                };
                List<DashboardSummaryModel> data = await _dbContext.DashboardSummary
                    .FromSqlRaw($"CALL GetDashBoardSummaryData(@p_from_date,@p_to_date)", parameters).ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the same date parameters as GetsummaryData but calls a different procedure, and
        /// returns rows mapped to LogManageDataListModel.
        /// </summary>
        public async Task<List<LogManageDataListModel>> getGridData(string fromdate, string todate)
        {
            try
            {
                MySqlParameter[] parameters =
                {
                    new MySqlParameter(name: "@p_from_date",value : fromdate),
                    new MySqlParameter(name: "@p_to_date",value : todate),

                };
                List<LogManageDataListModel> data = await _dbContext.LogManageDataList
                    .FromSqlRaw($"CALL GetDashOpenLogSheetList(@p_from_date,@p_to_date)", parameters).ToListAsync();

                return data;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
