using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using OpenForYouyi;

namespace PlanHost
{
    /// <summary>
    /// The web service that 177_243Plan and 183_251PlanElveNix ask for streaks (GetCl) watches the draws itself. Its
    /// stand-in (stubs/PlanService) learns them from the host: for a plan that holds a client of that service, each draw,
    /// as it opens, is posted to /draws on the server of the service's endpoint in the host's .config.
    /// </summary>
    public static class ServiceFeed
    {
        const string Contract = "ElveNix.ServerDataSoap";

        /// <summary>
        /// Where to hand the plan's draws; null when the plan's part holds no client of the service or the .config names
        /// no endpoint for it.
        /// </summary>
        public static Uri For(IPlanBet plan)
        {
            ClientSection client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            ChannelEndpointElement endpoint = client == null ? null : client.Endpoints.Cast<ChannelEndpointElement>().FirstOrDefault(a => a.Contract == Contract);
            Assembly part = plan.GetType().Assembly;
            if (endpoint == null || !part.GetReferencedAssemblies().Any(a => a.Name == "System.ServiceModel")
                || !part.GetTypes().Any(a => a.GetCustomAttributes(typeof(ServiceContractAttribute), false).Cast<ServiceContractAttribute>().Any(c => c.ConfigurationName == Contract)))
            {
                return null;
            }
            return new Uri(endpoint.Address, "/draws?game=" + (int)plan.S_GameType);
        }

        /// <summary>
        /// Hands one draw over as a line of the draws file: "issue yyyy-MM-dd HH:mm n1,n2,...".
        /// </summary>
        public static void Hand(Uri feed, Draw draw)
        {
            using (WebClient web = new WebClient())
            {
                web.UploadString(feed, draw.Issue + " " + draw.OpenTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + " " + string.Join(",", draw.Numbers));
            }
        }
    }
}
