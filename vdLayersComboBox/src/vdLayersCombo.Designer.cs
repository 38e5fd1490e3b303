using System.ComponentModel;

namespace vdLayersComboBox
{
    partial class vdLayersCombo
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary> 
        private IContainer components;

        internal System.Windows.Forms.ComboBox MaincomboBox;
        private System.Windows.Forms.ImageList imageList1;


    }
}
