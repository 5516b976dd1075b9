/*
 * Exposes a member kind's id and name for binding as TitleID and Title.
 */
using System;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberTitleVm : DependencyObject
    {
        #region  Properties

        /// <summary>
        /// A plain auto-property rather than a dependency property, so bindings are not notified
        /// when it changes.
        /// </summary>
        public int TitleID { get; set; }

        //DependencyProperty/////////////////////////////////////////////////////////////////////////////
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MemberTitleVm), new PropertyMetadata(""));

        #endregion

        public MemberTitleVm()
        { }
        /// <summary>
        /// A null model gives id 0 and an empty title, the same result as the parameterless
        /// constructor.
        /// </summary>
        public MemberTitleVm(MemberKind model)
        {
            if (model != null)
            {
                TitleID = model.Id;
                Title = model.Name;
            }
        }

    }
}
