using CadHost;
using Quatania.ProjectManager;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    public class StartModuleTests
    {
        /// <summary>The host loads the start module: the suite is initialised and a double-click reaches it.</summary>
        [Fact]
        public void StartModule_InitialisesTheSuite_AndReceivesDoubleClicks()
        {
            Drawing dwg = Suite.Start(@"<drawing>
  <entity type='INSERT' handle='B1' block='CD-SE1'><pt>0,0</pt></entity>
  <entity type='LINE' handle='C1'><pt>0,0</pt><pt>1,0</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>200</i><i code='1000'>ASSE1</i><i code='1040'>10</i><i code='1000'>S1</i><i code='1000'>E1</i></xdata>
  </entity>
</drawing>");
            Assert.True(CDProjectManager.IsCDInizializzato());
            Assert.True(Host.Commands.IsCommand("cdge"));

            Host.DoubleClick(dwg.Find("B1"));
            Host.DoubleClick(dwg.Find("C1"));
            Assert.Contains("\nCDSE", Suite.Output);
            Assert.Contains("\nSEZ_PLAN", Suite.Output);
        }
    }
}
