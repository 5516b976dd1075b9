/*
 * Wraps a member introduction-method entity as a WPF dependency object so its id and name can be
 * bound in the UI. The constructor copies both values once and keeps no reference to the entity,
 * so later edits on either side are not reflected in the other.
 */
using System;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberAcquaintanceVm : DependencyObject
    {
        #region  Properties
        //DependencyProperty/////////////////////////////////////////////////////////////////////////////////
        public int AcquaintanceID
        {
            get { return (int)GetValue(AcquaintanceIDProperty); }
            set { SetValue(AcquaintanceIDProperty, value); }
        }

        /// <summary>
        /// The default 0 stays in place when the constructor receives a null model.
        /// </summary>
        public static readonly DependencyProperty AcquaintanceIDProperty =
            DependencyProperty.Register("AcquaintanceID", typeof(int), typeof(MemberAcquaintanceVm), new PropertyMetadata(0));

        //DependencyProperty/////////////////////////////////////////////////////////////////////////////////
        public string AcquaintanceName
        {
            get { return (string)GetValue(AcquaintanceNameProperty); }
            set { SetValue(AcquaintanceNameProperty, value); }
        }

        public static readonly DependencyProperty AcquaintanceNameProperty =
            DependencyProperty.Register("AcquaintanceName", typeof(string), typeof(MemberAcquaintanceVm), new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// A null model is accepted and yields an item with id 0 and a null name.
        /// </summary>
        public MemberAcquaintanceVm(MemberIntroductionMethod model)
        {
            if (model != null)
            {
                AcquaintanceID = model.Id;
                AcquaintanceName = model.Name;
            }
        }

    }
}
