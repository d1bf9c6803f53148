using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace PointCloudForm
{
    /// <summary>
    /// UITypeEditor for Joins Collection
    /// Editor Value is ArrayList collection of JoinData objecs
    /// </summary>
    public class UIListBoxEditor : System.Drawing.Design.UITypeEditor  // inherit from UITypeEditor
    {
        /// <summary>
        /// These fields carry state from EditValue to the selection handler, so the handler only
        /// works after EditValue has filled them.
        /// </summary>
        private IWindowsFormsEditorService _wfes;
        private ListBox _control;
        private ArrayList _list = null;
        private PropertyGrid _jdata_propgrid, _pointdata_propgrid;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Indicates that this editor displays a drop-down interface
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Retrieve the IWindowsFormsEditorService object from the service provider
            _wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Obtain the appropriate properties from the context instance
            _jdata_propgrid = ((Registration)context.Instance).Jdata_propgrid;
            // Both casts run before the service check, so this editor can only serve properties of
            // a Registration instance; any other owner throws InvalidCastException.
            _pointdata_propgrid = ((Registration)context.Instance).Ptdata_propgrid;

            // If service is not available, return the original value
            if (_wfes == null)
                return value;

            // If value is null, return the original value
            if (value == null)
                return value;

            // Create a ListBox control dynamically
            _control = new ListBox
            {
                Name = "listbox1",
                Height = 325,
                Width = 300,
                Dock = DockStyle.Fill
            };

            // Parse value and add items to listbox
            _list = (ArrayList)value;
            // In single-selection mode each SetSelected call replaces the previous selection, so
            // the selection is cleared after the loop, before the handler is attached.
            _control.SelectionMode = SelectionMode.One;
            // The selection handler indexes into _list, so _list must be assigned before items are
            // added and selected.
            for (int i = 0; i < _list.Count; i++)
            {
                _control.Items.Add(_list[i]);
                _control.SetSelected(i, true);
            }
            _control.ClearSelected();

            // Attach the SelectedIndexChanged event handler
            _control.SelectedIndexChanged += new EventHandler(ListItemSelected);

            // Show the dropdown control (ListBox) for this object
            _wfes.DropDownControl(_control);

            // Re-Parse listbox items into value
            RefreshList();
            // RefreshList builds a new ArrayList holding the same items in list box order, so the
            // returned reference always differs from the incoming value.
            value = _list;

            return value;
        }

        private void RefreshList()
        {
            // pass edited listbox items back to value object
            JoinData jd = null;
            _list = new ArrayList();
            for (int i = 0; i < _control.Items.Count; i++)
            {
                // Every item must be a JoinData; any other element type throws
                // InvalidCastException here.
                jd = ((JoinData)_control.Items[i]);
                _list.Add(jd);
            }
        }

        private void ListItemSelected(object sender, System.EventArgs e)
        {
            // Only SelectionMode.One is ever set in this editor; the other branches handle modes
            // this code does not set.
            switch (_control.SelectionMode)
            {
                case System.Windows.Forms.SelectionMode.None:
                    _wfes.CloseDropDown();
                    break;
                case System.Windows.Forms.SelectionMode.One:
                    {
                        int index = _control.SelectedIndex;
                        // SelectedIndex is -1 when nothing is selected, so the grids are left
                        // unchanged in that case.
                        if (index >= 0 && index < _list.Count)
                        {
                            _jdata_propgrid.SelectedObject = _list[index];
                            // The point grid is cleared so it does not keep showing a point from a
                            // previously selected join.
                            _pointdata_propgrid.SelectedObject = null;
                        }
                        // The drop-down closes on any selection change, so a single click both
                        // picks an item and closes the list.
                        _wfes.CloseDropDown();
                        break;
                    }
                // In the multi-select modes the drop-down stays open, allowing several picks.
                case System.Windows.Forms.SelectionMode.MultiSimple:
                    break;
                case System.Windows.Forms.SelectionMode.MultiExtended:
                    break;
                default:
                    _wfes.CloseDropDown();
                    break;
            }
        }
    }

    /// <summary>
    /// UITypeEditor for PointCloud collection in JoinData object
    /// Editor Value is ArrayList collection of Pointdata objects
    /// </summary>
    public class PtUIListBoxEditor : System.Drawing.Design.UITypeEditor  // inherit from UITypeEditor
    {
        private IWindowsFormsEditorService _wfes;
        private ListBox _control;
        private ArrayList _list = null;
        private PropertyGrid _propgrid;

        public override UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            // Indicates that this editor displays a drop-down interface
            return UITypeEditorEditStyle.DropDown;
        }
        public override object EditValue(
            ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Attempts to obtain an IWindowsFormsEditorService object.
            _wfes = provider.GetService(
                typeof(IWindowsFormsEditorService)) as
                IWindowsFormsEditorService;
            // The owning object must be a JoinData; this cast runs before the service check.
            _propgrid = ((JoinData)context.Instance).Pointdata_propgrid;

            if (_wfes == null)
                return value;

            // If the value = null, just return null
            if (value == null)
                return value;
            // Display an ArrayList object with listbox interface
            _control = new ListBox();
            _control.Name = "listbox2";
            _control.Height = 325;
            _control.Width = 300;
            _control.Dock = DockStyle.Fill;

            //   Parse value and add to listbox
            _list = (ArrayList)value;
            _control.SelectionMode = SelectionMode.One;
            //   Parse value and add to listbox
            for (int i = 0; i < _list.Count; i++)
            {
                _control.Items.Add(_list[i]);
                _control.SetSelected(i, true);
            }
            _control.ClearSelected();
            _control.SelectedIndexChanged +=
              new EventHandler(ListItemSelected);

            // Shows the dropdown control (ListBox) for this object.
            _wfes.DropDownControl(_control);

            // Re-Parse listbox items into value
            RefreshList();
            value = _list;

            return value;
        }

        private void RefreshList()
        {
            PointData pd = null;
            _list = new ArrayList();
            for (int i = 0; i < _control.Items.Count; i++)
            {
                // Every item must be a PointData; any other element type throws
                // InvalidCastException here.
                pd = ((PointData)_control.Items[i]);
                _list.Add(pd);
            }
        }

        private void ListItemSelected(object sender, System.EventArgs e)
        {
            switch (_control.SelectionMode)
            {
                case System.Windows.Forms.SelectionMode.None:
                    _wfes.CloseDropDown();
                    break;
                case System.Windows.Forms.SelectionMode.One:
                    {
                        int index = _control.SelectedIndex;
                        if (index >= 0 && index < _list.Count)
                        {
                            // Only the point grid is updated; the join grid keeps its current
                            // join.
                            _propgrid.SelectedObject = _list[index];
                        }
                        _wfes.CloseDropDown();
                        break;
                    }
                case System.Windows.Forms.SelectionMode.MultiSimple:
                    break;
                case System.Windows.Forms.SelectionMode.MultiExtended:
                    break;
                default:
                    _wfes.CloseDropDown();
                    break;
            }
        }
    }
}
