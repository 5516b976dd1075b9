using System.Drawing;
using Zennenex.Infrastructure.UserInterface.WinForms.ResourceManager;

namespace Zennenex.Infrastructure.UserInterface.WinForms.BaseControls
{
    /// <summary>
    /// One selectable item of the touch-screen item selector, showing an entity of type TEntity
    /// </summary>
    public class ucBaseGenericSelectableCotnrol<TEntity> : ucBaseUserControl
        where TEntity : class
    {
        private TEntity _entity;

        public Image BackgroundImageSelector { get; set; }
        public Image BackgroundImageSelectedSelector { get; set; }

        /// <summary>
        /// Gets/Sets the entity; a control that handles IBaseGenericSelectableEntityHandler shows it at once
        /// </summary>
        public TEntity Entity
        {
            get { return _entity; }
            set
            {
                _entity = value;
                var handler = this as IBaseGenericSelectableEntityHandler;
                if (handler != null)
                    handler.ShowData();
            }
        }

        public ucBaseGenericSelectableCotnrol()
        {
            BackgroundImageSelector = ThemeManager.Instance.TouchScreen.BackgroundImage;
            BackgroundImageSelectedSelector = ThemeManager.Instance.TouchScreen.BackgroundImageSelected;
        }
    }
}
