/*
 * Login dialog; the constructor only builds the designer-laid email and password fields.
 */
using System;

namespace NorreRex
{
    using System.Windows.Forms;

    public partial class _frmLogin : Form
    {
        public _frmLogin()
        {
            InitializeComponent();
        }
    }
}
