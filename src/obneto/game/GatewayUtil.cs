/*
 * Keeps a table of named server endpoints, built on first use, and chooses which one the client
 * talks to. Init picks an entry by a name cached in Save in debug builds, or else by a default
 * name. SetGateway then records that entry, saves its name back under the same key and hands it to
 * TCPConfig and HttpConfig. When the GAME_SERVER_HOST environment variable is set, the ip and URL
 * hosts of every entry are rewritten once while the table is built. The game-server endpoint is
 * kept apart in _gameway and is set from a bare ip and port by SetGameway.
 */
using System;
using System.Collections.Generic;
using obneto.game;

namespace obneto.game
{
    public class Gateway
    {
        public string name;
        public string ip;
        public int port;
        public string gmURL;
        public string cdnCheckURL;
        public string cdnResURL;
        /// <summary>
        /// Null for entries that define no ping list, and the host rewrite keeps null as null.
        /// </summary>
        public string[] pingURLs;
    }
    public static class GatewayUtil
    {
        public static bool isSDKLogin = true;
        static Gateway _gateway;
        /// <summary>
        /// Holds only ip and port, so its name and URL fields stay null.
        /// </summary>
        static Gateway _gameway;
        const string _key_gateway = "iu_gateway";
        static List<Gateway> _gateWays;
        /// <summary>
        /// This value can change: Init replaces it with the review entry's name when Const.IsReview
        /// is set, and the new value stays in place for any later Init call.
        /// </summary>
        static string _default = "海外正式";

        public static void Init()
        {
            Gateway gateWay = null;
            // A saved name is used only in debug builds. A name that matches no entry leaves
            // gateWay null, so Init falls through to the default.
            if (App.isDebug)
            {
                string cache_name_gateway = Save.GetString(_key_gateway, string.Empty);
                if (!string.IsNullOrEmpty(cache_name_gateway))
                {
                    gateWay = GetGatewayFromName(cache_name_gateway);
                }
            }
            if (gateWay == null)
            {
                if (Const.IsReview)
                    _default = "外网测试服-提审";
                gateWay = GetGatewayFromName(_default);
            }
            SetGateway(gateWay);
        }

        public static void SetGateway(Gateway gateWay)
        {
            _gateway = gateWay;
            // Saving the name here is what lets a later debug Init pick this entry again.
            Save.SetString(_key_gateway, gateWay.name);

            obneto.game.tcp.pro.TCPConfig.SetGateWayAccount(gateWay);

            HttpConfig.SetGatewayGame(_gateway.gmURL);
            HttpConfig.SetGateWayAccount(_gateway.gmURL);
        }

        public static Gateway GetGateway()
        {
            return _gateway;
        }

        public static void SetGameway(string ip, int port)
        {
            _gameway = new Gateway { ip = ip, port = port };
        }

        public static Gateway GetGameway()
        {
            return _gameway;
        }

        static Gateway GetGatewayFromName(string name)
        {
            // Calling GetGateways in the loop condition builds the table on first use, so
            // _gateWays is non-null by the time it is indexed. The first exact name match wins,
            // and no match returns null.
            for (int i = 0; i < GetGateways().Count; i++)
            {
                Gateway gateWay = _gateWays[i];
                if (gateWay.name == name)
                {
                    return gateWay;
                }
            }
            return null;
        }

        public static List<Gateway> GetGateways()
        {
            if (_gateWays == null)
            {
                _gateWays = new List<Gateway>
                {
                    new Gateway {
                        name = "内网Linux测试服",
                        ip = "192.168.29.33",
                        port = 6666,
                        gmURL = "http://192.168.40.30:8080/G6GameServer/back",
                        cdnCheckURL = "http://192.168.40.30:8080/G6GameServer/cdn/",
                        cdnResURL = "http://192.168.40.30:8080/G6GameServer/cdn/"
                    },
                    new Gateway {
						name = "内网开发机甲",
						ip = "192.168.40.23",
						port = 6666,
						gmURL = "http://192.168.40.30:8080/G6GameServer/back"
					},
                    new Gateway {
						name = "内网开发机乙",
						ip = "192.168.40.25",
						port = 6666,
						gmURL = "http://192.168.40.30:8080/G6GameServer/back"
					},
					new Gateway {
						name = "外网测试服-金山",
						ip = "203.0.113.1",
						port = 6666,
						gmURL = "http://203.0.113.1:8080/G6GameServer/back",
						cdnCheckURL = String.Empty
					},
                    new Gateway {
						name = "外网服",
						ip = "203.0.113.2",
						port = 6666,
						gmURL = "http://203.0.113.1:8080/G6GameServer/back",
						cdnCheckURL = String.Empty
					},
                    new Gateway {
						name = "外网测试服-提审",
						ip = "203.0.113.1",
						port = 7777,
						gmURL = "http://203.0.113.3:8080/G6GameServer/back",
						cdnCheckURL = string.Empty
					},
					new Gateway {
						name = "海外一测",
						ip = "203.0.113.4",
						port = 6666,
						gmURL = "http://203.0.113.1:8080/G6GameServer/back",
                        cdnCheckURL = "https://updates1.cdn-check.example/xbdld/cdn/",
                        cdnResURL = "https://update.cdn-res.example/xbdld/cdn/"
					},
					new Gateway {
						name = "海外正式",
                        ip = "203.0.113.5",
                        port = 6666,
                        pingURLs = new [] { "http://203.0.113.6:8809/login", "http://203.0.113.7:8809/login","http://203.0.113.8:8809/login" },
						gmURL = "http://203.0.113.1:8080/G6GameServer/back",
                        cdnCheckURL = "https://updates1.cdn-check.example/xbdld/cdn/",
                        cdnResURL = "https://update.cdn-res.example/xbdld/cdn/"
					}
				};
                //GAME_SERVER_HOST: 所有网关的 ip 和 URL 的主机都指向这台机器
                string host = Environment.GetEnvironmentVariable("GAME_SERVER_HOST");
                // The rewrite sits inside the null check, so it runs once per process and changes
                // the cached entries in place. A later change to the variable has no effect.
                if (!string.IsNullOrEmpty(host))
                {
                    foreach (Gateway gateWay in _gateWays)
                    {
                        gateWay.ip = host;
                        gateWay.gmURL = ReplaceHost(gateWay.gmURL, host);
                        gateWay.cdnCheckURL = ReplaceHost(gateWay.cdnCheckURL, host);
                        gateWay.cdnResURL = ReplaceHost(gateWay.cdnResURL, host);
                        gateWay.pingURLs = gateWay.pingURLs == null ? null : Array.ConvertAll(gateWay.pingURLs, url => ReplaceHost(url, host));
                    }
                }
            }
            return _gateWays;
        }

        static string ReplaceHost(string url, string host)
        {
            // UriBuilder keeps the scheme, port and path and swaps only the host, so a back URL on
            // port 8080 keeps port 8080. Null or empty URLs pass through untouched, which lets
            // entries without CDN URLs survive the rewrite.
            return string.IsNullOrEmpty(url) ? url : new UriBuilder(url) { Host = host }.Uri.AbsoluteUri;
        }
    }
}
