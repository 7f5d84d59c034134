/*
 * Builds the API authentication header for an account from the account data held by ApiStore,
 * copying its ID, user name and access token.
 */
using Pro.Common;
using Pro.QH360API;
using Pro.QH360API.Common;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 账户的接口认证头
    /// </summary>
    public static class AuthHeaderFactory
    {
        /// <summary>
        /// 按账户ID取认证头，接口不认识的账户返回 null
        /// </summary>
        public static APIAuthHeader GetAuthHeaderByID(string aAccountID)
        {
            // The account ID arrives as a string and is converted to long for the lookup.
            ApiAccount lAccount = ApiStore.FindAccount(MyConvert.ToLong(aAccountID));
            if (lAccount == null)
            {
                return null;
            }
            return new APIAuthHeader { accountId = lAccount.accountId, userName = lAccount.userName, accessToken = lAccount.accessToken };
        }
    }
}
