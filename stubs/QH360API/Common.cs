// Stand-in for the ad platform API client's common types (Pro.QH360API.Common and APIResult).
namespace Pro.QH360API.Common
{
    public class APIAuthHeader
    {
        public long accountId { get; set; }
        public string userName { get; set; }
        public string accessToken { get; set; }
    }

    public enum ResultStatus
    {
        OK,
        Success,
        Failed
    }

    public class OperationResult
    {
        public ResultStatus Status { get; set; }
        public string Message { get; set; }
    }

    public enum ReportDeviceType
    {
        PC,
        MOBILE
    }

    public enum ReportLevel
    {
        account
    }
}

namespace Pro.QH360API
{
    public class APIResult : Common.OperationResult
    {
    }
}
