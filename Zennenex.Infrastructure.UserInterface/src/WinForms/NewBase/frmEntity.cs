using System.Windows.Forms;

namespace Zennenex.Infrastructure.UserInterface.WinForms.NewBase
{
    /// <summary>
    /// Form that shows one entity's properties for editing
    /// </summary>
    public class frmEntity : Form
    {
        private readonly PropertyGrid _propertyGrid;

        public frmEntity()
        {
            _propertyGrid = new PropertyGrid { Dock = DockStyle.Fill };
            Controls.Add(_propertyGrid);
            StartPosition = FormStartPosition.CenterScreen;
        }

        public void LoadEntity<TEntity>(TEntity entity)
        {
            // The grid edits this instance in place, so changes reach the caller's object with no
            // separate save step.
            _propertyGrid.SelectedObject = entity;
        }
    }
}
