/*
 * Combinable result flags: Ok and Cancel are separate bits, so Ok | Cancel is 3.
 */
using System;

namespace CaldeVan.Page
{
    [Flags]
    public enum DialogResult
    {
        Ok = 1,
        Cancel = 2
    }
}
