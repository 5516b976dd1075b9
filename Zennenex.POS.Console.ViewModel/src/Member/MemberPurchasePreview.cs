/*
 * Holds a member's purchase summary so WPF views can bind to it. Title, total purchase, order
 * count and debt are dependency properties, so bound views are notified when they change. The
 * favorite foods list raises its own notifications when items are added, removed or replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;


namespace Zennenex.POS.Console.ViewModel.Member
{
    /// <summary>
    /// As a DependencyObject, an instance must be used on the thread that created it.
    /// </summary>
    public class MemberPurchasePreview : DependencyObject
    {
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set
            {
                // WPF bindings call SetValue directly and skip this setter, so logic added here
                // would not run for bound updates.
                SetValue(TitleProperty, value);
            }
        }


        public int TotalPurchase
        {
            get { return (int)GetValue(TotalPurchaseProperty); }
            set
            {
                SetValue(TotalPurchaseProperty, value);
            }
        }

        public int OrderCount
        {
            get { return (int)GetValue(OrderCountProperty); }
            set
            {
                SetValue(OrderCountProperty, value);
            }
        }

        public int Debt
        {
            get { return (int)GetValue(DebtProperty); }
            set
            {
                SetValue(DebtProperty, value);
            }
        }

        /// <summary>
        /// The collection is created once and never replaced, so callers change its contents in
        /// place.
        /// </summary>
        private ObservableCollection<FavoriteFood> _favoriteFoods = new ObservableCollection<FavoriteFood>();
        public ObservableCollection<FavoriteFood> FavoriteFoods
        {
            get
            {
                return _favoriteFoods;
            }
        }

        /// <summary>
        /// Unset values read as an empty title and zeros for the numeric properties.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(MemberPurchasePreview), new PropertyMetadata(""));

        public static readonly DependencyProperty TotalPurchaseProperty = DependencyProperty.Register("TotalPurchase", typeof(int),
        typeof(MemberPurchasePreview), new PropertyMetadata(0));

        public static readonly DependencyProperty OrderCountProperty = DependencyProperty.Register("OrderCount", typeof(int),
            typeof(MemberPurchasePreview), new PropertyMetadata(0));

        public static readonly DependencyProperty DebtProperty = DependencyProperty.Register("Debt", typeof(int),
                    typeof(MemberPurchasePreview), new PropertyMetadata(0));
    }

    /// <summary>
    /// This is a value type, so changing an item read from the collection changes only a copy. To
    /// update an entry, assign it back to its index.
    /// </summary>
    public struct FavoriteFood
    {
        public string Name { get; set; }
        public string Count { get; set; }
    }
}
