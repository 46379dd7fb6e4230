/*
 * Records an outbound link event: placement, source and target app codes, campaign, path, full URL
 * and query pairs, all write-only. Copies of the struct share one query dictionary, since only its
 * reference is copied.
 */
using System.Collections.Generic;
using System.Web;
using ixtaro.jalrofen;

namespace jalrofen.adto
{
	public struct outbound_link_event
	{
		string _url, _path, _campaignName, _sourceJalrofenAppCode, _targetJalrofenAppCode, _placement;
		Dictionary<string, string> _query;

        public string placement               { set =>     _placement = value; }
        public string sourceJalrofenAppCode     { set =>     _sourceJalrofenAppCode = value; }
        public string targetJalrofenAppCode     { set =>     _targetJalrofenAppCode = value; }
        public Dictionary<string, string>query { set =>       _query = value; }
        public string campaignName            { set =>     _campaignName = value; }
        public string path                    { set =>             _path = value; }
        public string url                     { set =>              _url = value; }         
	}
}
