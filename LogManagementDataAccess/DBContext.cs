/*
 * Entity Framework context for the MySQL database, built from options supplied by its host. The
 * sets used in this document serve as typed targets for stored procedure results read with
 * FromSqlRaw or FromSqlInterpolated. Code that opens its own MySqlConnector connections also reads
 * the connection string back from these options.
 */
using Microsoft.EntityFrameworkCore;
using LogManagementModels.Common;
using LogManagementModels.Employee;
using LogManagementModels.LogManagement;
using LogManagementModels.Report;
using LogManagementModels.Insurance;
using LogManagementModels.Finance;

namespace LogManagementDataAccess;

public class DBContext : DbContext


    {


    /// <summary>
    /// The options carry the provider and the connection string, because this class does no
    /// configuration of its own.
    /// </summary>
    public DBContext(DbContextOptions<DBContext> options) : base(options)

        { }


    public DbSet<LoginModel> Login { get; set; }
    public DbSet<EmployeeModel> Employee { get; set; }

    public DbSet<VehicalModel> Vehical { get; set; }

    public DbSet<VehicalListModel> VehicalList { get; set; }
    public DbSet<RootsModel> Roots { get; set; }

    public DbSet<EmployeeListModel> EmployeeList { get; set; }

    public DbSet<LogManageDataListModel> LogManageDataList { get; set; }

    public DbSet<UsersListModel> UsersList { get; set; }

    public DbSet<EmployeeTypeModel> EmployeeType {  get; set; }

     public DbSet<DashboardSummaryModel> DashboardSummary { get; set; }

    public DbSet<OperationDailyReportModel> OperationDailyReport { get; set; }

    public DbSet<OperationDailyExpensesReportModel> OperationDailyExpensesReport { get; set; }

    public DbSet<InsuranceListModel> InsuranceList { get; set; }

    public DbSet<InsuranceCompanyModel> InsuranceCompany { get; set; }

    public DbSet<InsuranceTypeModel> InsuranceType { get; set; }

    public DbSet<FinanceListModel> FinanceList { get; set; }

    public DbSet<FinanceCompanyModel> FinanceCompany { get; set; }

    public DbSet<FinanceInstallmentTypeModel> FinanceInstallmentType { get; set; }

    public DbSet<FinanceScheduleListModel> FinanceScheduleList { get; set; }

    }
