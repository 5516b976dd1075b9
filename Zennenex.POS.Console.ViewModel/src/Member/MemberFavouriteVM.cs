/*
 * Wraps a member's overview and decides whether the favourites and last-order sections should
 * show. Each decision combines a current setting with whether the matching list has any entries.
 * IDataErrorInfo is implemented, but it reports no errors for any property.
 */
using System;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.BusinessLogic.Console.Member.BusinessClass;
using System.ComponentModel;
using Zennenex.POS.SettingController.Business;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberFavouriteVM : DependencyObject, IDataErrorInfo
    {
        #region Inputs
        public static readonly DependencyProperty FavouritesProperty = DependencyProperty.Register("Favourites", typeof(MemberOverView), typeof(MemberFavouriteVM), new PropertyMetadata(null));
        public MemberOverView Favourites
        {
            get { return (MemberOverView)GetValue(FavouritesProperty); }
            set { SetValue(FavouritesProperty, value); }
        }
        #endregion
        #region Logic
        /// <summary>
        /// This is evaluated on each read and is not a dependency property, so bindings are not
        /// told when Favourites or the setting changes. Because &amp;&amp; short-circuits, a null
        /// Favourites throws only when the setting is on.
        /// </summary>
        public bool IsVisibleMemberFavourite
        {
            get
            {
                return Services.CurrentSettings.ShowFavoritesOfMember && Favourites.FavoriteWares.Count > 0;
            }
        }
        public bool IsVisibleMemberLastOrder
        {
            get
            {
                return Services.CurrentSettings.ShowLastOrderOfMember && Favourites.LastInvoice.Count > 0;
            }
        }
        #endregion
        #region Validation
        /// <summary>
        /// Returning null means there is no validation message for any column.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return null;
            }
        }

        public string Error
        {
            get
            {
                return null;
            }
        }



        public MemberFavouriteVM(MemberOverView memberFavourite)
        {
            Favourites = memberFavourite;
        }
        #endregion
    }
}
