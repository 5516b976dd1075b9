/*
 * Manages discount groups and their per-ware discount rows through one lazily created instance.
 * Each call takes its entity context from ContextRepository. Creating a group inserts and saves it
 * at once with default values. Updates keep only the discount rows that match the group's chosen
 * discount type. Deletion is guarded: a group that is already used on factures is never removed,
 * and a group with members is removed only when forced, after its child rows are deleted and its
 * members unlinked.
 */
using Zennenex.POS.Business;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;


namespace Zennenex.POS.Business
{
    public class DiscountGroupRepository
    {
        private static DiscountGroupRepository _instance;

        private DiscountGroupRepository()
        {

        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static DiscountGroupRepository GetInstance()
        {
            if (_instance == null)
                _instance = new DiscountGroupRepository();

            return _instance;
        }

        public List<DiscountGroup> GetDiscountGroups()
        {
            PosModelEntities db = ContextRepository.GetContext();
            return db.DiscountGroups.ToList();
        }

        public DiscountGroup GetNewDiscountGroup()
        {

            // The defaults make the group active and usable once (OneTime period, UsageCount 1),
            // with neither discount applied on the facture.
            DiscountGroup discountGroup = new DiscountGroup()
            {
                ApplyGroupDiscountOnFacture = false,
                ApplyRestaurantDiscountOnFacture = false,
                IsActive = true,
                UsageCount = 1,
                UsagePeriodType = (int)DiscountGroupPeriodEnumeration.OneTime,
                Name = ""
            };

            PosModelEntities db = ContextRepository.GetContext();

            // Looks up the AllWares discount type row by its enum value; taking [0] throws if that
            // row is missing from the table.
            discountGroup.DiscountGroupDiscountType = db.DiscountGroupDiscountTypes.Where(dt => dt.Id == (int)DiscountGroupDiscountTypeEnum.AllWares).ToList()[0];

            // Starts the group with a single zero-percent all-wares row, which matches the
            // AllWares type set above.
            discountGroup.DiscountGroupAllWaresDiscounts.Add(new DiscountGroupAllWaresDiscount()
            {
                GroupDiscountPercent = 0,
                RestaurantDiscountPercent = 0,
                WareCount = 0
            });

            // The group is saved immediately, so the returned group is already a stored row.
            db.AddToDiscountGroups(discountGroup);
            db.SaveChanges();
            return discountGroup;
        }

        public List<DiscountGroupDiscountType> GetDiscountTypes()
        {
            PosModelEntities db = ContextRepository.GetContext();
            return db.DiscountGroupDiscountTypes.ToList();
        }


        public void UpdateDiscountGroup(DiscountGroup editingDiscountGroup)
        {
            PosModelEntities db = ContextRepository.GetContext();

            // Deletes the discount rows that do not belong to the selected type: for AllWares the
            // category rows are deleted, and for any other type the all-wares rows are deleted.
            // Ware-group rows are not touched in either case.
            if (editingDiscountGroup.DiscountGroupDiscountType.Id == (int)DiscountGroupDiscountTypeEnum.AllWares)
            {
                // The rows are copied to a list first because DeleteObject removes each row from
                // the live collection, and that would break the enumeration.
                List<DiscountGroupWareCategoryDiscount> discounts = editingDiscountGroup.DiscountGroupWareCategoryDiscounts.ToList();
                foreach (DiscountGroupWareCategoryDiscount d in discounts)
                    db.DeleteObject(d);
            }
            else
            {
                List<DiscountGroupAllWaresDiscount> discounts = editingDiscountGroup.DiscountGroupAllWaresDiscounts.ToList();
                foreach (DiscountGroupAllWaresDiscount d in discounts)
                    db.DeleteObject(d);
            }


            ObjectStateEntry entry = db.ObjectStateManager.GetObjectStateEntry(editingDiscountGroup);
            // Saves these deletions together with any other edits that the context is tracking.
            db.SaveChanges();
        }

        public void DeleteWareGroupDiscount(DiscountGroupWareGroupDiscount wareGroupDiscountGroup)
        {
            PosModelEntities db = ContextRepository.GetContext();
            db.DeleteObject(wareGroupDiscountGroup);
            db.SaveChanges();
        }

        public void SetIsActive(int disocuntGroupId, bool isActive)
        {
            PosModelEntities db = ContextRepository.GetContext();
            // Taking [0] from an empty list throws when no group has this id.
            DiscountGroup discountGroup = db.DiscountGroups.Where(dg => dg.Id == disocuntGroupId).ToList()[0];
            discountGroup.IsActive = isActive;
            db.SaveChanges();
        }

        public DiscountGroup GetDiscountGroup(int discountGroupId)
        {
            PosModelEntities db = ContextRepository.GetContext();

            // Eager-loads the all-wares rows, the category rows with their categories, the
            // ware-group rows with their groups, and the discount type, so callers can read them
            // without further queries. Throws if the id is not found.
            return db.DiscountGroups
                .Include("DiscountGroupAllWaresDiscounts")
                .Include("DiscountGroupWareCategoryDiscounts.WareCategory")
                .Include("DiscountGroupWareGroupDiscounts.WareGroup")
                .Include("DiscountGroupDiscountType")
                .Where(dg => dg.Id == discountGroupId).ToList()[0];
        }

        public void Refresh()
        {
            ContextRepository.RefreshContext();
        }

        public void DeleteWareCategoryDiscount(DiscountGroupWareCategoryDiscount wareCategoryDiscountGroup)
        {
            PosModelEntities db = ContextRepository.GetContext();
            db.DeleteObject(wareCategoryDiscountGroup);
            db.SaveChanges();
        }

        public DeleteDiscountGroupResult DeleteDiscountGroup(int discountGroupId, bool forceDelete)
        {
            PosModelEntities db = ContextRepository.GetContext();

            // A group referenced by any usage record is never deleted, even when forceDelete is
            // true; the caller gets the usage count instead.
            int factureCount = db.DiscountGroupUsages.Where(u => u.DiscountGroups.Id == discountGroupId).Count();
            if (factureCount != 0)
            {
                return new DeleteDiscountGroupResult()
                {
                    IsDeleted = false,
                    FactureCount = factureCount
                };
            }

            int memberCount = db.MEMBER.Where(m => m.DiscountGroup.Id == discountGroupId).Count();


            // Example: with no usages and 3 members, the result is IsDeleted false with
            // MemberCount 3. If forceDelete is true, the members are unlinked and the group is
            // deleted.
            if (memberCount == 0 | forceDelete)
            {
                deleteDiscountGroup(discountGroupId);
                return new DeleteDiscountGroupResult()
                {
                    IsDeleted = true,
                };

            }
            else
            {
                return new DeleteDiscountGroupResult()
                {
                    IsDeleted = false,
                    MemberCount = memberCount
                };
            }
        }

        private void deleteDiscountGroup(int discountGroupId)
        {
            PosModelEntities db = ContextRepository.GetContext();
            DiscountGroup discountGroup = db.DiscountGroups.Where(d => d.Id == discountGroupId).ToList()[0];


            // Load fetches the related rows, so the deletes and unlinking below cover all of them.
            discountGroup.DiscountGroupAllWaresDiscounts.Load();
            discountGroup.DiscountGroupWareCategoryDiscounts.Load();
            discountGroup.DiscountGroupWareGroupDiscounts.Load();
            discountGroup.Members.Load();

            List<DiscountGroupAllWaresDiscount> discountGroupAllWaresDiscounts = discountGroup.DiscountGroupAllWaresDiscounts.ToList();
            foreach (DiscountGroupAllWaresDiscount d in discountGroupAllWaresDiscounts)
                db.DeleteObject(d);


            List<DiscountGroupWareCategoryDiscount> wareCategoryDiscounts = discountGroup.DiscountGroupWareCategoryDiscounts.ToList();
            foreach (DiscountGroupWareCategoryDiscount d in wareCategoryDiscounts)
                db.DeleteObject(d);


            List<DiscountGroupWareGroupDiscount> wareGroupDiscounts = discountGroup.DiscountGroupWareGroupDiscounts.ToList();
            foreach (DiscountGroupWareGroupDiscount d in wareGroupDiscounts)
                db.DeleteObject(d);


            // Members are kept; they are only detached from the group.
            List<MEMBER> members = discountGroup.Members.ToList();
            foreach (MEMBER m in members)
                m.DiscountGroup = null;


            // The first save removes the child rows and clears the member links, so nothing still
            // references the group when the second save deletes it.
            db.SaveChanges();



            db.DeleteObject(discountGroup);

            db.SaveChanges();
        }

        public int GetMembersCount(int discountGroupId)
        {
            PosModelEntities db = ContextRepository.GetContext();
            // This is the same member count that DeleteDiscountGroup uses to decide whether
            // forcing is needed.
            return db.MEMBER.Where(m => m.DiscountGroup.Id == discountGroupId).Count();
        }
    }
}
