/*
 * Declares the page-change event signature, the same shape as EventHandler.
 */
using System;

namespace Portal.Controls
{
    public delegate void PageChangedDelegate(object sender, EventArgs e);
}
