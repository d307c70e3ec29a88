using System;
using System.Collections.Generic;
using System.IO;
using Privotec.BusinessModule;
using Privotec.MqApi;
using Privotec.Sdk;
using Privotec.Util;
using Program.Tests.BusinessModule;
using Xunit;

namespace Program.Tests.BusinessModulePart2
{
    [Collection(BusinessModuleCollection.Name)]
    public class NotificationClientTests
    {
        /// <summary>
        /// Builds a fresh client from config/config.xml in a temp program directory.
        /// </summary>
        private static NotificationClient ClientWithConfig(string debugNode, out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), "notify-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "config"));
            File.WriteAllText(Path.Combine(dir, "config", "config.xml"), "<config>" + debugNode + "</config>");
            ApplicationHelper.BaseDirectory = dir;
            NotificationClient.Current = null;
            return NotificationClient.Current;
        }

        /// <summary>
        /// A debug NotificationCenter entry in config.xml adds its test server to the servers the
        /// client hands to the message process; without it the list is kept as given.
        /// </summary>
        [Theory]
        [InlineData(@"<Debug><NotificationCenter Debug=""true"" Ip=""127.0.0.1"" Port=""7101"" /></Debug>", true)]
        [InlineData(@"<Debug><NotificationCenter Debug=""false"" Ip=""127.0.0.1"" Port=""7101"" /></Debug>", false)]
        [InlineData("", false)]
        public void Debug_config_adds_the_test_server(string debugNode, bool added)
        {
            string oldBase = ApplicationHelper.BaseDirectory;
            string dir = null;
            try
            {
                var client = ClientWithConfig(debugNode, out dir);
                var servers = new List<ServerInfo> { new ServerInfo { Ip = "127.0.0.1", Port = "7100" } };

                client.Start(servers);

                Assert.Equal(added, client.IsDebug);
                Assert.Same(servers, client.GetServerInfos());
                Assert.Equal(added ? 2 : 1, servers.Count);
                if (added)
                {
                    Assert.True(servers[1].IsTestServer);
                    Assert.Equal("7101", servers[1].Port);
                }
            }
            finally
            {
                NotificationClient.Current = null;
                ApplicationHelper.BaseDirectory = oldBase;
                if (dir != null)
                {
                    Directory.Delete(dir, true);
                }
            }
        }

        /// <summary>
        /// Opening a notification sends its receipt once: the push id is then marked "none", so
        /// opening it again (or a notification that never had one) sends nothing more.
        /// </summary>
        [Fact]
        public void Receipt_is_sent_once_per_pushed_notification()
        {
            string oldBase = ApplicationHelper.BaseDirectory;
            string dir = null;
            try
            {
                var client = ClientWithConfig("", out dir);
                var data = new NotifyData(NotificationTypes.SystemMsg, "t", "m", "", "", "push-1");

                client.SendReply(data);
                Assert.Equal("none", data.PushId);
                client.SendReply(data);
                Assert.Equal("none", data.PushId);
            }
            finally
            {
                NotificationClient.Current = null;
                ApplicationHelper.BaseDirectory = oldBase;
                if (dir != null)
                {
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
