using System;
using System.Reflection;
using System.Windows.Forms;

namespace TextGenerator
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            // The name and version come from the assembly's attributes (Product is set in the project file).
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            this.Text = string.Format("About {0}", product.Product);
            lblProductName.Text = product.Product;
            lblVersion.Text = string.Format("Version {0}", assembly.GetName().Version);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
