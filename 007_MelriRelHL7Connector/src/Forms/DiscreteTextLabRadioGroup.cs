/*
 * Defines a radio-group editor for choosing between discrete and text lab data, and registers it
 * with the DevExpress editor registry so it can be created by name. The editor and its repository
 * item report the same editor name. The repository item always supplies two fixed choices, whose
 * values are false and true.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// Summary description for DiscreteTextLabRadioGroup.
    /// </summary>
    public class DiscreteTextLabRadioGroup : RadioGroup
    {
        static DiscreteTextLabRadioGroup()
        {
            // Registering in the editor's static constructor makes the editor name known before
            // any instance of this editor is used.
            RepositoryItemDiscreteTextLabRadioGroup.Register();
        }

        public override string EditorTypeName { get { return RepositoryItemDiscreteTextLabRadioGroup.EditorName; } }
    }

    [UserRepositoryItem("RepositoryItemDiscreteTextLabRadioGroup")]
    public class RepositoryItemDiscreteTextLabRadioGroup : RepositoryItemRadioGroup
    {
        internal static string EditorName = "DiscreteTextLabRadioGroup";

        static RepositoryItemDiscreteTextLabRadioGroup() { Register(); }

        internal static void Register()
        {
            // Binds the name to this editor, this repository item and the stock radio-group view
            // info and painter, so it draws like a plain RadioGroup.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(DiscreteTextLabRadioGroup),
                typeof(RepositoryItemDiscreteTextLabRadioGroup), typeof(RadioGroupViewInfo),
                new RadioGroupPainter(), true, null));
        }

        public override string EditorTypeName { get { return EditorName; } }

        public override void BeginInit()
        {
            base.BeginInit();
            // Clearing here drops any items that are loaded between BeginInit and EndInit.
            Items.Clear();
        }

        public override void EndInit()
        {
            base.EndInit();

            // The list is emptied first, so the count test below always passes and the two items
            // are rebuilt on every EndInit.
            Items.Clear();

            if (Items.Count <= 0)
            {
                // The item value is what the group returns: false selects discrete data and true
                // selects text data.
                Items.Add(new RadioGroupItem(false, "Discrete Data"));
                Items.Add(new RadioGroupItem(true, "Text Data"));
            }
        }
    }
}
