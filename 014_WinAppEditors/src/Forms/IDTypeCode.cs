/*
 * Kinds of entity identifier: integer, string or Guid.
 */
using System;

namespace WinApp.Editors.Forms
{
    public enum IDTypeCode
    {
        Int,
        String,
        Guid
    }
}
