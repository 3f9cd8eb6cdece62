using System.Xml.Serialization;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using Intel.Management.Redirection;
using Intel.RemoteConfiguration;

namespace RALSATOR.Discovery.SystemService
{
}
