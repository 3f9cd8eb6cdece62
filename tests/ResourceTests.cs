using System.Resources;
using System.Windows.Forms;
using RALSATOR.RemoteStack.PET;
using RALSATOR.UI;
using Xunit;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The text and resource rules: the key of a control, the indexes of the PET tables and the
    /// image lists the forms read from the assembly.
    /// </summary>
    public class ResourceTests
    {
        public ResourceTests()
        {
            new ResourceInitializer();
        }

        [Fact]
        public void ControlKeyIsTheHolderTypeThenTheNamesDownToTheControl()
        {
            using (Form form = new Form())
            {
                SplitContainer split = new SplitContainer { Name = "_splitCont" };
                FlowLayoutPanel flow = new FlowLayoutPanel { Name = "_flowCont" };
                Button button = new Button { Name = "_btAddMenu" };
                form.Controls.Add(split);
                split.Panel1.Controls.Add(flow);
                flow.Controls.Add(button);
                Assert.Equal("System_Windows_Forms_Form_splitCont__flowCont_btAddMenu", WinFormsResourceProxy.GetControlKey(button));
                Assert.Equal("System_Windows_Forms_Form", WinFormsResourceProxy.GetControlKey(form));

                // A UserControl holds its own controls, so their keys stay the same once it is put on a form.
                KeyTestControl control = new KeyTestControl();
                Assert.Equal("RALSATOR_Tests_KeyTestControl_groupBox_label", WinFormsResourceProxy.GetControlKey(control.Label));
                flow.Controls.Add(control);
                Assert.Equal("RALSATOR_Tests_KeyTestControl_groupBox_label", WinFormsResourceProxy.GetControlKey(control.Label));

                // A control whose key is missing keeps its text; a found key replaces it.
                WinFormsResourceProxy.Instance.SetString(control.Label);
                Assert.Equal("placeholder", control.Label.Text);
                Assert.Equal("OK", WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_UI_AmtConsoleLogin_btnOk"));
            }
        }

        [Fact]
        public void PetTablesAnswerListedMatchAllUnknownAndUnlistedIndexes()
        {
            AmtResourceProxy proxy = AmtResourceProxy.Instance;
            AmtEventSensorTypesResource sensorTypes = proxy.EventSensorTypesResource;
            Assert.Equal("Temperature", sensorTypes.GetResource(1));
            Assert.Equal("OEM (C0h)", sensorTypes[192]);
            Assert.Equal(sensorTypes.Any, sensorTypes[255]);
            Assert.Equal((byte)255, sensorTypes.BindableItems[0].Key);
            Assert.Equal(sensorTypes.Unknown, sensorTypes[100]);
            Assert.NotNull(sensorTypes.Unknown);

            // Without Unknown an unlisted value shows the unspecified value's text.
            Assert.Equal(proxy.PowerStatesResource[16], proxy.PowerStatesResource[40]);

            // Entity 0 is the filter's "any" entity; entity instances are generated and 0 is listed.
            Assert.Equal(proxy.EntityTypesResource.Any, proxy.EntityTypesResource.GetResource(0));
            Assert.Equal("Instance 7", proxy.EntityInstanceResource[7]);
            Assert.Equal(proxy.EntityInstanceResource.Any, proxy.EntityInstanceResource[0]);
            Assert.Equal(256, proxy.SensorNumberResource.BindableItems.Length);

            // The offsets of one event type; a type without offsets gives null.
            IPetResourceItem[] threshold = proxy.EventTypesResource[(byte)1];
            Assert.Equal(12, threshold.Length);
            Assert.Equal("Upper critical - going high", threshold[9].Value);
            Assert.Null(proxy.EventTypesResource[(byte)0]);
        }

        [Fact]
        public void DesignerImageListLoadsFromTheAssembly()
        {
            ResourceManager resources = new ResourceManager("RALSATOR.UI.AmtConsoleControl", typeof(ResourceInitializer).Assembly);
            using (ImageList images = new ImageList())
            {
                images.ImageStream = (ImageListStreamer)resources.GetObject("_imageList.ImageStream");
                Assert.Equal(7, images.Images.Count);
            }
        }
    }

    /// <summary>
    /// A UserControl with a label in a group box, as the designer builds them.
    /// </summary>
    public class KeyTestControl : UserControl
    {
        public readonly Label Label = new Label { Name = "_label", Text = "placeholder" };

        public KeyTestControl()
        {
            GroupBox groupBox = new GroupBox { Name = "_groupBox" };
            groupBox.Controls.Add(Label);
            Controls.Add(groupBox);
        }
    }
}
