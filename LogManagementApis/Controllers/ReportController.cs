using LogManagementApis.Report;
using LogManagementServices.Report;
using Microsoft.AspNetCore.Mvc;
using QuestPDF.Fluent;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class ReportController : ControllerBase
    {
        private readonly ReportService _reportService;
        public ReportController(ReportService reportService)
        {
            _reportService = reportService;
        }
        [Route("api/[controller]/GetOperationReportData")]
        [HttpGet]
        public async Task<IActionResult> GetOperationReportData(int v_id, string fromDate, string toDate, int? v_root_id, int? status)
        {
            var data = await _reportService.GetOperationReportData(v_id, fromDate, toDate, v_root_id, status);

            return File(new OperationReportDocument(data, fromDate, toDate).GeneratePdf(), "application/pdf");
        }
    }
}
