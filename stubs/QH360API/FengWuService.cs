// Stand-in for the ad platform's ad-status (FengWu) service and its models. It answers from the
// status items ApiStore holds for the signed-in account and the request's campaign (adType and
// status filter when given), paged by page and pageSize. No network, so tryCount is not needed.
using System.Collections.Generic;
using System.Linq;
using Pro.QH360API.Common;
using Pro.QH360API.Model.Request;
using Pro.QH360API.Model.Response;

namespace Pro.QH360API.Model.Request
{
    public class FengWuRequest
    {
        public class GetInfoByConditionType
        {
            public long campaignId { get; set; }
            public long groupId { get; set; }
            public string adType { get; set; }
            public string status { get; set; }
            public int includingAuto { get; set; }
            public int page { get; set; }
            public int pageSize { get; set; }
        }
    }
}

namespace Pro.QH360API.Model.Response
{
    public class FengWuResponse
    {
        public class FengWuType
        {
            public string adType { get; set; }
            public long id { get; set; }
            public string status { get; set; }
            public string cause { get; set; }
        }

        public class GetInfoByConditionType
        {
            public int fengwuCount { get; set; }
            public List<FengWuType> fengwuList { get; set; }
        }
    }
}

namespace Pro.QH360API.Services
{
    public class FengWuService
    {
        private readonly APIAuthHeader mHeader;

        public FengWuService(APIAuthHeader aHeader)
        {
            mHeader = aHeader;
        }

        public APIResult getInfoByCondition(FengWuRequest.GetInfoByConditionType aRequest, int aTryCount, ref FengWuResponse.GetInfoByConditionType aResponse)
        {
            ApiAccount lAccount = ApiStore.Authenticate(mHeader);
            if (lAccount == null)
            {
                return new APIResult { Status = ResultStatus.Failed, Message = "authentication failed" };
            }
            List<ApiFengWuItem> lItems = ApiStore.FengWuItems(i => i.accountId == lAccount.accountId && i.campaignId == aRequest.campaignId
                && (string.IsNullOrEmpty(aRequest.adType) || i.adType == aRequest.adType)
                && (string.IsNullOrEmpty(aRequest.status) || i.status == aRequest.status));
            aResponse = new FengWuResponse.GetInfoByConditionType
            {
                fengwuCount = lItems.Count,
                fengwuList = lItems.Skip((aRequest.page - 1) * aRequest.pageSize).Take(aRequest.pageSize)
                    .Select(i => new FengWuResponse.FengWuType { adType = i.adType, id = i.id, status = i.status, cause = i.cause }).ToList()
            };
            return new APIResult { Status = ResultStatus.Success };
        }
    }
}
