/*
 * Forwards finance and finance-schedule requests from HTTP to the injected FinanceService and
 * returns each result as the response body. Every action awaits one service method with its
 * arguments unchanged, so filtering, validation and persistence rules belong to the service. Reads
 * use GET with query-string parameters, and writes use POST with a JSON body. The controller holds
 * no state besides the service reference set in its constructor.
 */
using LogManagementModels.Common;
using LogManagementModels.Employee;
using LogManagementModels.Finance;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Mvc;
using System;

namespace LogManagementApis.Controllers
{
    [ApiController]
    public class FinanceController : ControllerBase
    {

        private readonly FinanceService _financeServices;
        public FinanceController(FinanceService financeServices)
        {
            _financeServices = financeServices;
        }
        [Route("api/[controller]/GetFinanceList")]
        [HttpGet]
        public async Task<List<FinanceListModel>> GetFinanceList()
        {

            var data = await _financeServices.GetFinanceList();

            return data;
        }


        [Route("api/[controller]/GetFinanceFilterList")]
        [HttpGet]
        public async Task<List<FinanceListModel>> GetFinanceFilterList(string? filterText)
        {

            var data = await _financeServices.GetFinanceFilterList(filterText);

            return data;
        }

        [Route("api/[controller]/GetDropDownData")]
        [HttpGet]
        public async Task<FinanceDropDownDataModel> GetDropDownData()
        {

            var data = await _financeServices.GetDropDownData();

            return data;
        }

        [Route("api/[controller]/AddEditFinance")]
        [HttpPost]
        public async Task<int> AddEditFinance([FromBody] FinanceAddEditModel model)
        {
            var data = await _financeServices.AddEditFinance(model);

            return data;
        }

        [Route("api/[controller]/DeleteFinance")]
        [HttpPost]
        public async Task<int> DeleteFinance([FromBody] int finId)
        {
            var data = await _financeServices.DeleteFinance(finId);

            return data;
        }

        [Route("api/[controller]/GetFinanceScheduleList")]
        [HttpGet]
        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleList()
        {
            var data = await _financeServices.GetFinanceScheduleList();

            return data;
        }

        [Route("api/[controller]/GetFinanceScheduleFilterleList")]
        [HttpGet]
        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleFilterleList(int? v_id, int? fin_c_id, string? startDate, string? endDate, int? status)
        {
            var data = await _financeServices.GetFinanceScheduleFilterleList(v_id, fin_c_id, startDate, endDate, status);

            return data;
        }
        [Route("api/[controller]/updateSchedule")]
        [HttpPost]
        public async Task<int> updateSchedule([FromBody] updateScheduleModel model)
        {
            var data = await _financeServices.updateSchedule(model);

            return data;
        }
    }

}
