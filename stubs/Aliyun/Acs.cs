// Stand-in for the Aliyun IoT SDK (aliyun-net-sdk-core, aliyun-net-sdk-iot): the product list is
// paged from the stand-in's own store, a text file named by JALDEDOR_ALIYUN_PRODUCTS (one product
// per line, "ProductKey,ProductName[,Description]"), instead of the cloud. No network.
using System;
using System.Collections.Generic;
using System.IO;
using Aliyun.Acs.Iot.Model.V20180120;

namespace Aliyun.Acs.Core.Exceptions
{
    public class ClientException : Exception
    {
        public ClientException(string message) : base(message) { }
    }
}

namespace Aliyun.Acs.Core.Profile
{
    public class DefaultProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }

        /// <summary>
        /// The secret is dropped in this stub, unlike the SDK, which keeps it to sign each request.
        /// </summary>
        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId };
        }
    }
}

namespace Aliyun.Acs.Core
{
    using Aliyun.Acs.Core.Profile;

    public abstract class AcsRequest<T>
    {
        internal abstract T Answer(DefaultProfile profile);
    }

    public class DefaultAcsClient
    {
        readonly DefaultProfile profile;

        public DefaultAcsClient(DefaultProfile profile) { this.profile = profile; }

        public T GetAcsResponse<T>(AcsRequest<T> request)
        {
            return request.Answer(profile);
        }
    }
}

namespace Aliyun.Acs.Iot.Model.V20180120
{
    using Aliyun.Acs.Core;
    using Aliyun.Acs.Core.Profile;

    public class QueryProductListRequest : AcsRequest<QueryProductListResponse>
    {
        public int? CurrentPage { get; set; }
        public int? PageSize { get; set; }

        internal override QueryProductListResponse Answer(DefaultProfile profile)
        {
            string file = Environment.GetEnvironmentVariable("JALDEDOR_ALIYUN_PRODUCTS");
            List<QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo> all =
                new List<QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo>();
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(',');
                    if (f.Length < 2) continue;
                    all.Add(new QueryProductListResponse.QueryProductList_Data.QueryProductList_ProductInfo
                    { ProductKey = f[0].Trim(), ProductName = f[1].Trim(), Description = f.Length > 2 ? f[2].Trim() : "" });
                }
            }
            int size = PageSize ?? 10, page = CurrentPage ?? 1;
            QueryProductListResponse response = new QueryProductListResponse();
            response.Success = size > 0 && page > 0;
            response.Data = new QueryProductListResponse.QueryProductList_Data();
            response.Data.CurrentPage = page;
            response.Data.PageSize = size;
            response.Data.Total = all.Count;
            response.Data.PageCount = size > 0 ? (all.Count + size - 1) / size : 0;
            int first = Math.Max(0, (page - 1) * size);
            response.Data.List = first < all.Count && size > 0 ? all.GetRange(first, Math.Min(size, all.Count - first)) : all.GetRange(0, 0);
            return response;
        }
    }

    public class QueryProductListResponse
    {
        public bool? Success { get; set; }
        public QueryProductList_Data Data { get; set; }

        public class QueryProductList_Data
        {
            public int? CurrentPage { get; set; }
            public int? PageSize { get; set; }
            public int? PageCount { get; set; }
            public int? Total { get; set; }
            public List<QueryProductList_ProductInfo> List { get; set; }

            public class QueryProductList_ProductInfo
            {
                public string ProductKey { get; set; }
                public string ProductName { get; set; }
                public string Description { get; set; }
            }
        }
    }
}
