using LogManagementModels.Common;
using LogManagementModels.LogManagement;
using LogManagementServices.LogManagement;
using Microsoft.AspNetCore.Mvc;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class LogManagementController : ControllerBase
    {
        private readonly LogManageService _logManageService;
        public LogManagementController(LogManageService logManageService)
        {
            _logManageService = logManageService;
        }
        [Route("api/[controller]/GetDropDownData")]
        [HttpGet]
        public async Task<DropDownDataModel> GetDropDownData()
        {
            var data = await _logManageService.GetDropDownData();

            return data;
        }

        [Route("api/[controller]/getLogSheetsList")]
        [HttpGet]
        public async Task<List<LogManageDataListModel>> getLogSheetsList(int user_id)
        {
            var data = await _logManageService.getLogSheetsList(user_id);

            return data;
        }

        [Route("api/[controller]/GetFilterlogSheetList")]
        [HttpGet]
        public async Task<List<LogManageDataListModel>> GetFilterlogSheetList(string? filterText, int user_id)
        {
            var data = await _logManageService.GetFilterlogSheetList(filterText, user_id);

            return data;
        }

        [Route("api/[controller]/SaveLogSheetData")]
        [HttpPost]
        public async Task<int> SaveLogSheetData([FromBody] LogManageDataModel model)
        {
            var data = await _logManageService.SaveLogSheetData(model);

            return data;
        }

        [Route("api/[controller]/SaveStatusOfLogsheet")]
        [HttpPost]
        public async Task<int> SaveStatusOfLogsheet([FromBody] DashStatusChangeModel model)
        {
            var data = await _logManageService.SaveStatusOfLogsheet(model);

            return data;
        }

        [Route("api/[controller]/deleteLogSheet")]
        [HttpPost]
        public async Task<int> deleteLogSheet([FromBody] int logId)
        {
            var data = await _logManageService.deleteLogSheet(logId);

            return data;
        }

        [Route("api/[controller]/getDashboardData")]
        [HttpGet]
        public async Task<DashboardModel> getDashboardData(string fromdate, string todate, string fromdate30, string todate30)
        {
            var data = await _logManageService.getDashboardData(fromdate, todate, fromdate30, todate30);

            return data;
        }
    }
}
