/*
 * Wraps an Aliyun IoT client built from a region and an access key pair, and gathers every product
 * page into one list.
 */
using System.Collections.Generic;
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Iot.Model.V20180120;

namespace JaldeDor
{
    public class YFAliIoT
    {
        public DefaultAcsClient acsClient;
        public YFAliIoT(string regionId, string accessKeyId, string secret)
        {
            var profile = DefaultProfile.GetProfile(regionId, accessKeyId, secret);
            acsClient = new DefaultAcsClient(profile);
        }

        public List<QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo> QueryProductList()
        {
            QueryProductListRequest request = new QueryProductListRequest();
            int index = 1;
            List<QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo> list = 
                    new List<QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo>();
            QueryProductListResponse response;
            do
            {
                // Pages are requested 32 at a time from page 1 until the counter passes PageCount;
                // with PageCount 3, pages 1 to 3 are fetched and the loop ends at index 4.
                request.CurrentPage = index++;
                request.PageSize = 32;

                response = acsClient.GetAcsResponse(request);

                // A failed page discards the earlier pages and returns null; client exceptions are
                // not caught here.
                if (response.Success.Value == false)
                    return null;
                    
                list.AddRange(response.Data.List);

            } while (!(index > response.Data.PageCount)) ;

            return list;
        }
    }
}
