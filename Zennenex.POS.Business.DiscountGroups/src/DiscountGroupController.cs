/*
 * Applies a member's discount-group discounts to a sales facture, tracks the per-member unit
 * shares they consume, and undoes them. ProcessFacture loads the facture graph and checks the
 * member's group and usage limit. It then dispatches by discount type (all wares, category, ware
 * group) and by share mode to one of six calculators, which set line discounts and save a
 * DiscountGroupUsage before the facture totals are written. Share-based calculators decrement
 * shares, DeleteDiscountGroupUsage restores them from usage details, and ProcessNewMember,
 * ProcessUpdatedMember and UpdateMemberShares maintain them through context routines. Private
 * helpers work on the caller's context and loaded entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DiscountSourceEnumeration = Zennenex.POS.Model.Discount.Enums.DiscountSourceType;
namespace Zennenex.POS.Business
{
    /// <summary>
    /// Holds no fields. All state lives in the entity context that each public call obtains and in
    /// the entities loaded through it, so calls do not share anything in memory.
    /// </summary>
    public static class DiscountGroupController
    {
        /// <summary>
        /// Returns the saved usage, or null when the facture is missing, has no real member, the
        /// group is absent or inactive, the usage limit for the period is reached, the discount
        /// type Id is not 1, 2 or 3, or the chosen calculator finds nothing to discount. When a
        /// usage is returned, the line discounts and the facture's discount fields have been saved.
        /// </summary>
        public static DiscountGroupUsage ProcessFacture(int factureId)
        {
            DiscountGroupUsage result = null;
            // This one context is handed to every helper below. The facture and everything loaded
            // from it stay tracked there, so line edits made by a calculator are written by that
            // calculator's SaveChanges.
            PosModelEntities context = ContextRepository.GetNewContext();

            var factureQuery = from f in context.Factures where f.Id == factureId select f;
            // The query returns at most one facture per Id, and an empty list means the Id is
            // unknown.
            List<Facture> factures = factureQuery.ToList();
            if (factures.Count == 0)
                return null;

            // Only the facture row comes back from the query, so the member and then the member's
            // group are loaded explicitly before they are tested below.
            Facture facture = factures[0]; facture.MemberReference.Load();
            facture.Member.DiscountGroupReference.Load();
            // its possible that facture does not have a member
            if(facture.Member.Id == 1)
                return null;

            // its possible that member does not have a discount group
            if(facture.Member.DiscountGroup == null)
                return null;

            // its possible that discount group is unacive
            if (!facture.Member.DiscountGroup.IsActive)
                return null;

            if (facture.Member.DiscountGroup != null)
            {
                // The calculators read these collections and references directly and run no
                // queries of their own for them, so everything they touch is loaded here before
                // canUseDiscount and the dispatch run.
                facture.Member.DiscountGroup.DiscountGroupAllWaresDiscounts.Load();
                facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts.Load();
                facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Load();
                // The category calculators match a discount row by wcd.WareCategory.Id, which
                // needs each row's category reference.
                foreach (var wcd in facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts)
                    wcd.WareCategoryReference.Load();
                // The ware-group calculators use wcd.WareGroup.Id for the same lookup.
                foreach (var wgd in facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts)
                    wgd.WareGroupReference.Load();
                facture.Member.DiscountGroup.DiscountGroupDiscountTypeReference.Load();
                // The lines of the facture are what every calculator walks.
                facture.FactureContainers.Load();
                foreach (var fc in facture.FactureContainers)
                {
                    // For each line, the ware, its category and its ware-group links are loaded.
                    // The category and group calculators use these to decide which discount row,
                    // if any, applies to the line.
                    fc.WareReference.Load();
                    fc.Ware.WareCategoryReference.Load();
                    fc.Ware.WareGroupWares.Load();
                }
            }

            // check if member can use the discount
            if (!canUseDiscount(context, facture))
                return null;

            // Type Id 1 goes to the all-wares path, 2 to the ware-category path and 3 to the
            // ware-group path. Any other Id leaves result null, so the facture is left untouched.
            if (facture.Member.DiscountGroup.DiscountGroupDiscountType.Id == 1)
                result = processFactureForAllWaresDiscount(context, facture);
            else if (facture.Member.DiscountGroup.DiscountGroupDiscountType.Id == 2)
                result = processFactureForWareCategoryDiscount(context, facture);
            else if (facture.Member.DiscountGroup.DiscountGroupDiscountType.Id == 3)
                result = processFactureForWareGroupDiscount(context, facture);

            // The facture fields are only changed when a calculator actually saved a usage. A null
            // result means no usage row exists for this facture.
            if(result != null)
                updateFactureDiscountGroupData(context, factureId, result);

            return result;
        }

        /// <summary>
        /// Reverses a recorded group discount. For share-based groups it adds the used quantities
        /// back to the member's shares, deletes the usage row and clears the facture's group flag.
        /// All changes are committed by one SaveChanges at the end. A facture with no usage returns
        /// without changes.
        /// </summary>
        public static void DeleteDiscountGroupUsage(int factureId)
        {
            // first we should return count to the related model
            PosModelEntities context = ContextRepository.GetNewContext();

            // The includes bring in the group's three share collections with their members and the
            // usage's three detail collections, so the restore loops below can match shares in
            // memory without further queries.
            var usageQuery = from u in context.DiscountGroupUsages.Include("DiscountGroups.DiscountGroupAllWaresMemberShares.Member")
                                                                  .Include("DiscountGroups.DiscountGroupWareCategoryMemberShares.Member")
                                                                  .Include("DiscountGroups.DiscountGroupWareGroupMemberShares.Member")
                                                                  .Include("DiscountGroupAllWaresUsageDetails")
                                                                  .Include("DiscountGroupWareCategoryUsageDetails")
                                                                  .Include("DiscountGroupWareGroupUsageDetails")
                             where u.Facture.Id == factureId
                             select u;

            var usages = usageQuery.ToList();
            if (usages.Count == 0)
                return;

            // Only the first usage found for the facture is restored and deleted.
            DiscountGroupUsage usage = usages[0];
            // Only groups that use family-member counts consume shares when a discount is applied,
            // so only those get shares returned here. Other groups just lose the usage row and
            // facture flag.
            if (usage.DiscountGroups.UseFamilyMemberCount)
            {
                foreach (DiscountGroupAllWaresUsageDetail detail in usage.DiscountGroupAllWaresUsageDetails)
                {
                    // For all-wares groups there is one share per member in the group, so the
                    // share is matched by member alone. The all-wares calculator writes a single
                    // detail row per usage.
                    DiscountGroupAllWaresMemberShare share  = usage.DiscountGroups.DiscountGroupAllWaresMemberShares
                                                                  .Where(s => s.MemberId == usage.Member.Id).FirstOrDefault();
                    // A member with no share row for this group has nothing to return, and the
                    // detail is skipped.
                    if (share == null)
                        continue;

                    // UsedQuantity is cast to int before it is added back. With
                    // RemainingShareCount 2 and UsedQuantity 3, the share becomes 5.
                    share.RemainingShareCount += (int)detail.UsedQuantity;
                    // ApplyCurrentValues copies the share's current values onto the tracked entity
                    // with the same key, so the change is part of the SaveChanges below.
                    context.DiscountGroupAllWaresMemberShares.ApplyCurrentValues(share);
                }

                foreach (DiscountGroupWareCategoryUsageDetail detail in usage.DiscountGroupWareCategoryUsageDetails)
                {
                    // Category shares are per member and per category, so the detail's
                    // WareCategoryId picks the row to refill.
                    DiscountGroupWareCategoryMemberShare share = usage.DiscountGroups.DiscountGroupWareCategoryMemberShares
                                                                     .Where(s => s.WareCategoryId == detail.WareCategoryId && s.MemberId == usage.Member.Id).FirstOrDefault();
                    if (share == null)
                        continue;

                    share.RemainingShareCount += (int)detail.UsedQuantity;
                    context.DiscountGroupWareCategoryMemberShares.ApplyCurrentValues(share);
                }

                foreach (DiscountGroupWareGroupUsageDetail detail in usage.DiscountGroupWareGroupUsageDetails)
                {
                    // Ware-group shares are matched the same way, by the detail's WareGroupId and
                    // the usage's member.
                    DiscountGroupWareGroupMemberShare share = usage.DiscountGroups.DiscountGroupWareGroupMemberShares
                                                                  .Where(s => s.WareGroupId == detail.WareGroupId && s.MemberId == usage.Member.Id).FirstOrDefault();
                    if (share == null)
                        continue;

                    share.RemainingShareCount += (int)detail.UsedQuantity;
                    context.DiscountGroupWareGroupMemberShares.ApplyCurrentValues(share);
                }
            }

            // now we should remove the usage record from database
            context.DeleteObject(usage);

            // and we should change the facture detauls
            var factureQuery = from f in context.Factures where f.Id == factureId select f;
            List<Facture> factures = factureQuery.ToList();
            // If the facture row is gone, the usage is still deleted and the shares are still
            // restored.
            if (factures.Count != 0)
            {
                Facture facture = factures[0];
                // updateFactureDiscountGroupData only wrote DiscountPrice when at least one of the
                // two amounts was applied on the facture, so only in that case is it cleared back
                // to 0. DiscountPercent and DiscountSourceTypeId on the facture and its lines are
                // not changed here.
                if (usage.IsGroupDiscountAppliedOnFacture || usage.IsRestaurantDiscountAppliedOnFacture)
                    facture.DiscountPrice = 0;
                // This flag was set to true when the usage was recorded.
                facture.HasDiscountGroup = false;
                context.Factures.ApplyCurrentValues(facture);
            }

            // The share refills, the usage deletion and the facture edits are all written in this
            // one call.
            context.SaveChanges();
        }

        /// <summary>
        /// Returns the usage recorded for a facture with its discount group loaded, or null if the
        /// facture has none. Only the first match is returned.
        /// </summary>
        public static DiscountGroupUsage GetDiscountGroupUsageInfo(int factureId)
        {
            PosModelEntities context = ContextRepository.GetNewContext();
            var usagesQuery = from u in context.DiscountGroupUsages
                              where u.Facture.Id == factureId
                              select u;
            List<DiscountGroupUsage> usages = usagesQuery.ToList();
            if (usages.Count == 0)
                return null;

            DiscountGroupUsage usage = usages[0];
            // The query returns the usage row alone, so the group reference is loaded to let
            // callers read the group without another call.
            usage.DiscountGroupsReference.Load();

            return usage;
        }

        /// <summary>
        /// Creates the current month's shares for a member whose discount group uses family-member
        /// counts. Members that are not found, have no group, or are in a group without family
        /// counts are left alone.
        /// </summary>
        public static void ProcessNewMember(int memberId)
        {
            PosModelEntities context = ContextRepository.GetNewContext();
            // The include brings in the group's discount type, so the type Id test below needs no
            // extra load.
            var memberQuery = from m in context.MEMBER.Include("DiscountGroup.DiscountGroupDiscountType")
                              where m.Id == memberId
                              select m;
            var member = memberQuery.FirstOrDefault();

            // if there is no discount group for member we will finish here
            if (member == null)
                return;

            if (member.DiscountGroup == null)
                return;

            // Shares exist only for groups that use family-member counts, so other groups need no
            // rows.
            if (!member.DiscountGroup.UseFamilyMemberCount)
                return;

            // The insert routine matches the group's discount type: 1 for all wares, 2 for ware
            // categories, 3 for ware groups. Each gets the member Id and
            // DateTimeUtility.GetCurrentMonth(). Any other type Id inserts nothing.
            if (member.DiscountGroup.DiscountGroupDiscountType.Id == 1)
                context.InsertMemberDiscountGroupSharesForAllWares(member.Id, DateTimeUtility.GetCurrentMonth());
            else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 2)
                context.InsertMemberDiscountGroupSharesForWareCategories(member.Id, DateTimeUtility.GetCurrentMonth());
            else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 3)
                context.InsertMemberDiscountGroupSharesForWareGroups(member.Id, DateTimeUtility.GetCurrentMonth());
        }

        /// <summary>
        /// Brings a member's shares in line after an edit. A change of group, compared by the two
        /// nullable ids, takes priority over a change of family count. If both changed, only the
        /// group-change routine runs.
        /// </summary>
        public static void ProcessUpdatedMember(int memberId, int previousFamilyCount, int newFamilyCount, int? previousDiscountGroupId, int? newDiscountGroupId)
        {
            PosModelEntities context = ContextRepository.GetNewContext();
            var memberQuery = from m in context.MEMBER.Include("DiscountGroup.DiscountGroupDiscountType")
                              where m.Id == memberId
                              select m;
            var member = memberQuery.FirstOrDefault();

            // if there is no discount group for member we will finish here
            if (member == null)
                return;

            // The checks look at the member's current group after the edit. A member moved out of
            // every group, or into a group without family counts, returns here and no share
            // routine is called.
            if (member.DiscountGroup == null)
                return;

            if (!member.DiscountGroup.UseFamilyMemberCount)
                return;

            // if member discount group has changed
            if (previousDiscountGroupId != newDiscountGroupId)
            {
                if (member.DiscountGroup.DiscountGroupDiscountType.Id == 1)
                {
                    context.ChangeMemberDiscountGroupSharesForAllWares(member.Id, DateTimeUtility.GetCurrentMonth());
                }
                else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 2)
                {
                    context.ChangeMemberDiscountGroupSharesForWareCategories(member.Id, DateTimeUtility.GetCurrentMonth());
                }
                else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 3)
                {
                    context.ChangeMemberDiscountGroupSharesForWareGroups(member.Id, DateTimeUtility.GetCurrentMonth());
                }
            }
            else if (previousFamilyCount != newFamilyCount)
            {
                // if member family count has changed
                if (member.DiscountGroup.DiscountGroupDiscountType.Id == 1)
                {
                    context.ChangeMemberFamilyMemberCountForAllWares(member.Id, member.DiscountGroup.Id, previousFamilyCount, newFamilyCount);
                }
                else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 2)
                {
                    context.ChangeMemberFamilyMemberCountForWareCategories(member.Id, member.DiscountGroup.Id, previousFamilyCount, newFamilyCount);
                }
                else if (member.DiscountGroup.DiscountGroupDiscountType.Id == 3)
                {
                    context.ChangeMemberFamilyMemberCountForWareGroups(member.Id, member.DiscountGroup.Id, previousFamilyCount, newFamilyCount);
                }
            }
        }

        /// <summary>
        /// Refreshes all member shares once when the month has moved on, and returns the month the
        /// caller should store as its new last-updated value. A stored month equal to the current
        /// one returns unchanged without touching the database.
        /// </summary>
        public static int UpdateMemberShares(int lastUpdatedMonth)
        {
            // A stored value of 0 means nothing has been recorded yet. The current month is
            // returned without a refresh, so the next call in the same month does nothing.
            if (lastUpdatedMonth == 0)
                return DateTimeUtility.GetCurrentMonth();

            if (lastUpdatedMonth == DateTimeUtility.GetCurrentMonth())
                return lastUpdatedMonth;

            PosModelEntities context = ContextRepository.GetNewContext();
            // The refresh routine receives the current month. The returned value is what makes
            // later calls this month skip this step.
            context.DiscountGroupRefreshMemberShares(DateTimeUtility.GetCurrentMonth());

            return DateTimeUtility.GetCurrentMonth();
        }

        /// <summary>
        /// Lists what a member has left to use. Each entry pairs a title with the remaining share
        /// count and the group's usage limit. The list is empty when the member, group or
        /// family-count setting is missing, when no share row exists, or when the type Id is not 1,
        /// 2 or 3.
        /// </summary>
        public static List<MemberRemainingShare> GetRemainingShares(int memberId)
        {
            PosModelEntities context = ContextRepository.GetNewContext();
            var memberQuery = from m in context.MEMBER.Include("DiscountGroup.DiscountGroupDiscountType")
                              where m.Id == memberId
                              select m;
            var member = memberQuery.FirstOrDefault();
            if (member == null)
                return new List<MemberRemainingShare>();
            if (member.DiscountGroup == null)
                return new List<MemberRemainingShare>();
            if (!member.DiscountGroup.UseFamilyMemberCount)
                return new List<MemberRemainingShare>();

            // An all-wares group has a single share row per member, so the list has one entry with
            // a fixed title.
            if (member.DiscountGroup.DiscountGroupDiscountType.Id == 1)
            {
                var shareQuery = from s in context.DiscountGroupAllWaresMemberShares
                                    where s.DiscountGroupId == member.DiscountGroup.Id & s.MemberId == member.Id
                                    select s;
                var share = shareQuery.FirstOrDefault();
                if (share == null)
                    return new List<MemberRemainingShare>();

                return new List<MemberRemainingShare>()
                           {
                               new MemberRemainingShare()
                                   {
                                      Title = "تمام محصولات",
                                      Count = share.RemainingShareCount,
                                      UsageCount = member.DiscountGroup.UsageCount > 0 ? member.DiscountGroup.UsageCount.Value : -1
                                   }
                           };
            }
            else
                if (member.DiscountGroup.DiscountGroupDiscountType.Id == 2)
                {
                    // The include loads each share's category so its Name can serve as the entry
                    // title. This list has one entry per category share row.
                    var sharesQuery = from s in context.DiscountGroupWareCategoryMemberShares.Include("WareCategory")
                                        where s.DiscountGroupId == member.DiscountGroup.Id & s.MemberId == member.Id
                                        select s;
                    List<DiscountGroupWareCategoryMemberShare> shares = sharesQuery.ToList();

                    List<MemberRemainingShare> result = new List<MemberRemainingShare>();
                    foreach (var share in shares)
                    {
                        result.Add(new MemberRemainingShare()
                                       {
                                           Title = share.WareCategory.Name,
                                           Count = share.RemainingShareCount,
                                      UsageCount = member.DiscountGroup.UsageCount > 0 ? member.DiscountGroup.UsageCount.Value : -1
                                       });
                    }

                    return result;
                }
            else
                    if (member.DiscountGroup.DiscountGroupDiscountType.Id == 3)
                    {
                        var sharesQuery = from s in context.DiscountGroupWareGroupMemberShares.Include("WareGroup")
                                            where s.DiscountGroupId == member.DiscountGroup.Id & s.MemberId == member.Id
                                            select s;
                        List<DiscountGroupWareGroupMemberShare> shares = sharesQuery.ToList();

                        List<MemberRemainingShare> result = new List<MemberRemainingShare>();
                        foreach (var share in shares)
                        {
                            result.Add(new MemberRemainingShare()
                            {
                                Title = share.WareGroup.Name,
                                Count = share.RemainingShareCount,
                                      UsageCount = member.DiscountGroup.UsageCount > 0 ? member.DiscountGroup.UsageCount.Value : -1
                            });
                        }

                        return result;
                    }

            // Reached only for a type Id other than 1, 2 or 3.
            return new List<MemberRemainingShare>();
        }

        /// <summary>
        /// Chooses the share-consuming calculator when the group counts family members. Otherwise
        /// the calculator limited by the discount row's own WareCount is used.
        /// </summary>
        private static DiscountGroupUsage processFactureForAllWaresDiscount(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.UseFamilyMemberCount)
                return processFactureForAllWaresDiscountWithFamilyShare(context, facture);
            else
                return processFactureForAllWaresDiscountWithoutFamilyShare(context, facture);
        }

        /// <summary>
        /// Discounts up to the member's remaining share of units across the whole facture, most
        /// expensive units first. It then saves the usage with one detail row holding the number of
        /// units used and writes the lowered count back to the share.
        /// </summary>
        private static DiscountGroupUsage processFactureForAllWaresDiscountWithFamilyShare(PosModelEntities context, Facture facture)
        {
            // find share for this member
            var shareQuery = from s in context.DiscountGroupAllWaresMemberShares
                             where s.MemberId == facture.Member.Id && s.DiscountGroupId == facture.Member.DiscountGroup.Id
                             select s;
            var shares = shareQuery.ToList();
            // A member of a family-count group without a share row gets no discount.
            if (shares.Count == 0)
                return null;

            DiscountGroupAllWaresMemberShare share = shares[0];
            // A used-up share gives no discount, and the facture lines are left unchanged.
            if (share.RemainingShareCount == 0)
                return null;

            // The first all-wares discount row of the group supplies both percentages.
            DiscountGroupAllWaresDiscount discount = facture.Member.DiscountGroup.DiscountGroupAllWaresDiscounts.ElementAt<DiscountGroupAllWaresDiscount>(0);
            int totalPrice = 0;
            int totalRestaurantDiscountPrice = 0;
            int totalGroupDiscountPrice = 0;
            int discountedCount = 0;
            // getting all the wares in order
            // note that order is by descriptions price + price
            var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price).ToList();
            // Lines are sorted by unit price (Price plus DescriptionsPrice) descending, so the
            // share is spent on the dearest units first. This local copy is counted down and
            // written back to the share at the end.
            int remainingShareCount = share.RemainingShareCount;
            // The loop stops once the share runs out, and later lines are not visited.
            for (int i = 0; i < containers.Count && remainingShareCount > 0; i++)
            {
                FactureContainer container = containers[i];
                // A visited line's earlier discount is cleared, so the group and restaurant
                // amounts below start from zero.
                container.DiscountPercent = 0;
                container.DiscountPrice = 0;
                int price = container.Price.Value + container.DescriptionsPrice.Value;
                // Quantity is negated, so a line stored with Quantity -3 counts as 3 units.
                int count = -(int)container.Quantity.Value;
                // When the whole line fits in what is left, all its units are discounted.
                // Otherwise only the remaining units are, and the share reaches zero. Equal counts
                // take the else branch with the same result. Example: share 5, a line of 2 at 3000
                // and then a line of 4 at 1000 discount 2 and then 3 units, giving a discountable
                // total of 9000.
                if (remainingShareCount > count)
                {
                    // A value of 100 or less is a percentage of the unit price. A larger value is
                    // a fixed amount per unit.
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        // The percentage is applied as (percent × units) × (price / 100) in float
                        // and then truncated. For 10 percent, 3 units and a price of 1250, that is
                        // 30 × 12.5 = 375.
                        int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                        // The line fields change only when the group discount is applied on the
                        // facture. The total is accumulated either way and stored on the usage.
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscountPrice += discountPrice;
                    }
                    else
                    {
                        // In fixed mode each unit takes the configured amount: 2000 per unit on 3
                        // units gives 6000, and the line percentage is set to 0.
                        int discountPrice = discount.GroupDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscountPrice += discountPrice;
                    }
                    // The restaurant discount is added on top of the group discount already
                    // written to the line, so both show in the same DiscountPercent and
                    // DiscountPrice.
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            // Percentages add up: 10 group plus 5 restaurant leaves
                            // DiscountPercent at 15.
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscountPrice += discountPrice;
                    }
                    else
                    {
                        // A fixed restaurant amount adds to DiscountPrice but leaves
                        // DiscountPercent as the group part set it.
                        int discountPrice = discount.RestaurantDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscountPrice += discountPrice;
                    }
                    // The full line value counts as discountable, and the whole line's units are
                    // taken from the share.
                    totalPrice += count * price;
                    remainingShareCount -= count;
                    discountedCount += count;
                }
                else
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        // Only the units still covered by the share are discounted. A line of 4
                        // units with 3 left discounts 3 × price.
                        int discountPrice = (int)((discount.GroupDiscountPercent * remainingShareCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscountPrice += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * remainingShareCount;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscountPrice += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingShareCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscountPrice += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * remainingShareCount;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscountPrice += discountPrice;
                    }

                    // The discountable value counts only the covered units, and the share is now
                    // used up, which ends the loop.
                    totalPrice += remainingShareCount * price;
                    discountedCount += remainingShareCount;
                    remainingShareCount = 0;
                }
            }

            // Zero means no line was discounted, for example when there are no lines or all prices
            // are zero. Nothing is saved in that case, including the line edits above.
            if (totalPrice == 0)
                return null;

            // Both totals are always recorded. The two flags tell updateFactureDiscountGroupData
            // and DeleteDiscountGroupUsage which amounts were actually put on the facture.
            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscountPrice,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscountPrice,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = totalPrice
                                            };

            // This detail row holds the number of units taken, which DeleteDiscountGroupUsage adds
            // back to the share.
            usage.DiscountGroupAllWaresUsageDetails.Add(new DiscountGroupAllWaresUsageDetail()
                                                            {
                                                                UsedQuantity = discountedCount
                                                            });

            // The share came from this context's query, so the lowered count is written by the
            // SaveChanges below together with the usage and the line edits.
            share.RemainingShareCount = remainingShareCount;

            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        /// <summary>
        /// Applies the group's first all-wares discount row without shares. With a WareCount of 0
        /// every line is discounted. Otherwise at most WareCount units are, most expensive first.
        /// The usage gets no detail rows because nothing has to be refilled later.
        /// </summary>
        private static DiscountGroupUsage processFactureForAllWaresDiscountWithoutFamilyShare(PosModelEntities context, Facture facture)
        {
            // A group with no all-wares discount row gives no discount.
            if (facture.Member.DiscountGroup.DiscountGroupAllWaresDiscounts.Count == 0)
                return null;

            DiscountGroupAllWaresDiscount discount = facture.Member.DiscountGroup.DiscountGroupAllWaresDiscounts.ElementAt<DiscountGroupAllWaresDiscount>(0);
            int discountablePrice = 0;
            int totalRestaurantDiscountPrice = 0;
            int totalGroupDiscountPrice = 0;
            // Every line is cleared first, so lines that get no discount in the limited case carry
            // no earlier discount.
            foreach (var container in facture.FactureContainers)
            {
                container.DiscountPercent = 0;
                container.DiscountPrice = 0;
                container.DiscountSourceTypeId = null;
            }
            // WareCount 0 means no unit limit, and every line of the facture is discounted.
            if (discount.WareCount == 0)
            {
                if (discount.GroupDiscountPercent <= 100)
                {
                    if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                    {
                        foreach (var container in facture.FactureContainers)
                        {
                            // Here the line value is divided by 100 and truncated before it is
                            // multiplied by the percent. A line worth 3750 at 10 percent gives 37
                            // × 10 = 370.
                            int discountedPrice = discount.GroupDiscountPercent * (int)(((-1 * container.Quantity) * (container.Price + container.DescriptionsPrice)) / 100);
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountedPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }
                    }

                    // The total is taken from the sum over all lines. Quantities are negative, so
                    // the sum is divided by 100, truncated, negated and then multiplied by the
                    // percent.
                    totalGroupDiscountPrice = discount.GroupDiscountPercent * -(int)(facture.FactureContainers.Sum(fc => fc.Quantity * (fc.Price + fc.DescriptionsPrice)) / 100);
                }
                else
                {
                    if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                    {
                        foreach (var container in facture.FactureContainers)
                        {
                            // In fixed mode the per-unit amount is multiplied by the line's unit
                            // count.
                            int discountedPrice = (int)(discount.GroupDiscountPercent * (-1 * container.Quantity));
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountedPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }
                    }

                    // The fixed total is the amount times all units on the facture, with the
                    // negative quantity sum negated.
                    totalGroupDiscountPrice = discount.GroupDiscountPercent * -(int)facture.FactureContainers.Sum(fc => fc.Quantity);
                }
                if (discount.RestaurantDiscountPercent <= 100)
                {
                    if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                    {
                        foreach (var container in facture.FactureContainers)
                        {
                            int discountedPrice = discount.RestaurantDiscountPercent * (int)(((-1 * container.Quantity) * (container.Price + container.DescriptionsPrice)) / 100);
                            // The restaurant percentage is added to the group values already on
                            // the line.
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountedPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }
                    }

                    // This total is derived from the whole-facture sum in the same way as the
                    // group total.
                    totalRestaurantDiscountPrice = discount.RestaurantDiscountPercent * -(int)(facture.FactureContainers.Sum(fc => fc.Quantity * (fc.Price + fc.DescriptionsPrice)) / 100);
                }
                else
                {
                    if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                    {
                        foreach (var container in facture.FactureContainers)
                        {
                            // A fixed restaurant amount adds only to DiscountPrice on the line.
                            int discountedPrice = (int)(discount.RestaurantDiscountPercent * (-1 * container.Quantity));
                            container.DiscountPrice += discountedPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }
                    }

                    // The amount times the total number of units across the facture.
                    totalRestaurantDiscountPrice = discount.RestaurantDiscountPercent * -(int)facture.FactureContainers.Sum(fc => fc.Quantity);
                }

                // The total line value. It becomes
                // DiscountablePrice below, and zero means nothing to record.
                discountablePrice = -(int)facture.FactureContainers.Sum(fc => fc.Quantity * (fc.Price + fc.DescriptionsPrice));
            }
            else
            {
                // getting all the wares in order
                // note that order is by descriptions price + price
                var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price).ToList();
                // The discount row's WareCount caps how many units across the facture are
                // discounted. The dearest units are taken first, in the same way as the
                // share-based path.
                int remainingCount = discount.WareCount;
                for (int i = 0; i < containers.Count && remainingCount > 0; i++)
                {
                    FactureContainer container = containers[i];
                    container.DiscountPercent = 0;
                    container.DiscountPrice = 0;
                    container.DiscountSourceTypeId = null;
                    int price = container.Price.Value + container.DescriptionsPrice.Value;
                    // A line stored with Quantity -2 counts as 2 units.
                    int count = -(int)container.Quantity.Value;
                    // A line that fits whole is fully discounted. Otherwise only the units still
                    // allowed are, and the cap is then used up.
                    if (remainingCount > count)
                    {
                        if (discount.GroupDiscountPercent <= 100)
                        {
                            int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                            if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                            {
                                container.DiscountPercent = discount.GroupDiscountPercent;
                                container.DiscountPrice = discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalGroupDiscountPrice += discountPrice;
                        }
                        else
                        {
                            int discountPrice = discount.GroupDiscountPercent * count;
                            if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                            {
                                container.DiscountPercent = 0;
                                container.DiscountPrice = discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalGroupDiscountPrice += discountPrice;
                        }
                        if (discount.RestaurantDiscountPercent <= 100)
                        {
                            int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                            if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                            {
                                container.DiscountPercent += discount.RestaurantDiscountPercent;
                                container.DiscountPrice += discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalRestaurantDiscountPrice += discountPrice;
                        }
                        else
                        {
                            int discountPrice = discount.RestaurantDiscountPercent * count;
                            if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                            {
                                container.DiscountPrice += discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalRestaurantDiscountPrice += discountPrice;
                        }
                        // The whole line counts as discountable, and its units are taken from the
                        // cap.
                        discountablePrice += count * price;
                        remainingCount -= count;
                    }
                    else
                    {
                        if (discount.GroupDiscountPercent <= 100)
                        {
                            int discountPrice = (int)((discount.GroupDiscountPercent * remainingCount) * (price / 100f));
                            if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                            {
                                container.DiscountPercent = discount.GroupDiscountPercent;
                                container.DiscountPrice = discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalGroupDiscountPrice += discountPrice;
                        }
                        else
                        {
                            int discountPrice = discount.GroupDiscountPercent * remainingCount;
                            if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                            {
                                container.DiscountPercent = 0;
                                container.DiscountPrice = discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalGroupDiscountPrice += discountPrice;
                        }
                        if (discount.RestaurantDiscountPercent <= 100)
                        {
                            int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingCount) * (price / 100f));
                            if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                            {
                                container.DiscountPercent += discount.RestaurantDiscountPercent;
                                container.DiscountPrice += discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalRestaurantDiscountPrice += discountPrice;
                        }
                        else
                        {
                            int discountPrice = discount.RestaurantDiscountPercent * remainingCount;
                            if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                            {
                                container.DiscountPrice += discountPrice;
                                container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                            }

                            totalRestaurantDiscountPrice += discountPrice;
                        }
                        // Only the units still allowed count, and setting the cap to zero ends the
                        // loop.
                        discountablePrice += remainingCount * price;
                        remainingCount = 0;
                    }
                }
            }

            // Zero means no line value was covered. No usage is saved in that case.
            if (discountablePrice == 0)
                return null;

            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscountPrice,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscountPrice,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = discountablePrice
                                            };

            // No share is touched and no detail row is added, since this path does not consume
            // shares.
            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        private static DiscountGroupUsage processFactureForWareCategoryDiscount(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.UseFamilyMemberCount)
                return processFactureForWareCategoryDiscountWithFamilyShare(context, facture);
            else
                return processFactureForWareCategoryDiscountWithoutFamilyShare(context, facture);
        }

        /// <summary>
        /// Discounts each category up to the member's remaining share for that category, dearest
        /// units first. It then writes the new counts back to the share rows it used and adds one
        /// usage detail per category that consumed units.
        /// </summary>
        private static DiscountGroupUsage processFactureForWareCategoryDiscountWithFamilyShare(PosModelEntities context, Facture facture)
        {
            // A group with no category discount rows gives no discount.
            if (facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts.Count == 0)
                return null;

            // find share for this member
            var sharesQuery = from s in context.DiscountGroupWareCategoryMemberShares
                              where s.MemberId == facture.Member.Id && s.DiscountGroupId == facture.Member.DiscountGroup.Id
                              select s;
            // There is one share row per category for this member and group. The rows stay
            // tracked, so the count changes below are saved with the usage.
            var shares = sharesQuery.ToList();

            // fill the categories share in dictionaries
            Dictionary<int, int> remainingCounts = new Dictionary<int, int>();
            // discountedCounts and usageForDatabase track the same per-category unit counts. The
            // first decides which share rows are updated, and the second becomes the float
            // UsedQuantity on the detail rows.
            Dictionary<int, int> discountedCounts = new Dictionary<int, int>();
            Dictionary<int, float> usageForDatabase = new Dictionary<int, float>();
            foreach (DiscountGroupWareCategoryMemberShare share in shares)
            {
                // Dictionary.Add throws if two share rows have the same category, so each category
                // may appear only once for the member and group.
                remainingCounts.Add(share.WareCategoryId, share.RemainingShareCount);
                discountedCounts.Add(share.WareCategoryId, 0);
                usageForDatabase.Add(share.WareCategoryId, 0);
            }

            int totalPrice = 0;
            int totalGroupDiscount = 0;
            int totalRestaurantDiscount = 0;
            // getting all the wares in order
            // note that order is by descriptions price + price
            var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price).ToList();
            // The sort is by unit price descending, so within a category the share goes to the
            // dearest lines first.
            foreach (var container in containers)
            {
                // Lines whose category has no share row for this member are not discounted and are
                // not changed.
                if (!remainingCounts.Keys.Contains(container.Ware.WareCategory.Id))
                    continue;

                // A missing Price or DescriptionsPrice counts as 0 here.
                int price = (container.Price.HasValue ? container.Price.Value : 0) + (container.DescriptionsPrice.HasValue ? container.DescriptionsPrice.Value : 0);
                int count = -(int)container.Quantity.Value;
                int wareCategoryId = container.Ware.WareCategory.Id;

                // The category's discount row supplies the percentages, and it is found through
                // the category reference loaded in ProcessFacture.
                DiscountGroupWareCategoryDiscount discount = facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts.Where(wcd => wcd.WareCategory.Id == wareCategoryId).FirstOrDefault();
                int remainingCount = remainingCounts[wareCategoryId];
                // A category whose share is used up, whether before this facture or by an earlier
                // line of it, is skipped.
                if (remainingCount == 0)
                    continue;

                // Same split as the all-wares path, per category. With 3 units left in a category
                // and a line of 5, only 3 are discounted and that category's count becomes 0.
                if (remainingCount > count)
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    // The whole line is counted and taken from this category's remaining share.
                    totalPrice += count * price;
                    discountedCounts[wareCategoryId] += count;
                    usageForDatabase[wareCategoryId] += count;
                    remainingCounts[wareCategoryId] -= count;
                }
                else
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * remainingCount;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * remainingCount;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    // Only the units left are counted, and this category's share is now used up.
                    totalPrice += remainingCount * price;
                    discountedCounts[wareCategoryId] += remainingCount;
                    usageForDatabase[wareCategoryId] += remainingCount;
                    remainingCounts[wareCategoryId] = 0;
                }
            }

            // Zero means no line fell in a category that had units left, so nothing is saved.
            if (totalPrice == 0)
                return null;

            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscount,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscount,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = totalPrice
                                            };

            // mark remaing shares based on the new remaining count
            foreach (int wareCategoryId in discountedCounts.Keys)
            {
                // Only share rows that actually gave units are updated. The other rows keep their
                // counts.
                if (discountedCounts[wareCategoryId] == 0)
                    continue;

                DiscountGroupWareCategoryMemberShare share = shares.Where(s => s.WareCategoryId == wareCategoryId).FirstOrDefault();
                // The new remaining count is written to the tracked share row and saved with the
                // usage.
                share.RemainingShareCount = remainingCounts[wareCategoryId];
            }

            foreach (var pair in usageForDatabase)
            {
                // Categories that gave no units get no detail row, so DeleteDiscountGroupUsage
                // refills exactly the categories used.
                if (pair.Value == 0)
                    continue;

                // Each detail records the category and its units. DeleteDiscountGroupUsage adds
                // that amount back to the matching share.
                usage.DiscountGroupWareCategoryUsageDetails.Add(new DiscountGroupWareCategoryUsageDetail()
                                                                    {
                                                                        WareCategoryId = pair.Key,
                                                                        UsedQuantity = pair.Value
                                                                    });
            }

            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        /// <summary>
        /// Discounts each category up to its discount row's WareCount, dearest units first, or
        /// without limit when WareCount is 0. No shares are read or written and no detail rows are
        /// added.
        /// </summary>
        private static DiscountGroupUsage processFactureForWareCategoryDiscountWithoutFamilyShare(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts.Count == 0)
                return null;

            // fill the categories share in dictionaries
            Dictionary<int, int> remainingCounts = new Dictionary<int, int>();
            Dictionary<int, int> discountedCounts = new Dictionary<int, int>();
            foreach (DiscountGroupWareCategoryDiscount discount in facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts)
            {
                // -1 marks a category with no unit limit. It is never decremented, so every line
                // in that category is discounted.
                if (discount.WareCount == 0)
                {
                    remainingCounts.Add(discount.WareCategory.Id, -1);
                }
                else
                {
                    // A positive WareCount caps the units discounted in this category on this
                    // facture.
                    remainingCounts.Add(discount.WareCategory.Id, discount.WareCount);
                }
                // Dictionary.Add throws if two discount rows share a category, so each category
                // may have only one row per group.
                discountedCounts.Add(discount.WareCategory.Id, 0);
            }

            int totalPrice = 0;
            int totalGroupDiscount = 0;
            int totalRestaurantDiscount = 0;
            // getting all the wares in order
            // note that order is by descriptions price + price
            var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price);
            // The order is by unit price descending. It is enumerated once by the loop, so it is
            // not copied to a list.
            foreach (var container in containers)
            {
                // Lines whose category has no discount row in the group are not changed.
                if (!remainingCounts.Keys.Contains(container.Ware.WareCategory.Id))
                    continue;

                int count = -(int)container.Quantity.Value;

                int price = (container.Price.HasValue ? container.Price.Value : 0) + (container.DescriptionsPrice.HasValue ? container.DescriptionsPrice.Value : 0);
                int wareCategoryId = container.Ware.WareCategory.Id;

                // A discount row always exists here, because the keys were built from these same
                // rows.
                DiscountGroupWareCategoryDiscount discount = facture.Member.DiscountGroup.DiscountGroupWareCategoryDiscounts.Where(wcd => wcd.WareCategory.Id == wareCategoryId).FirstOrDefault();
                int remainingCount = remainingCounts[wareCategoryId];
                // 0 means the category's cap was used up by earlier, dearer lines of this facture.
                if (remainingCount == 0)
                    continue;

                // An unlimited category, or one whose cap exceeds this line, discounts the whole
                // line. With a cap of 4, a line of 2 is discounted whole and the cap drops to 2.
                if (remainingCount == -1 || remainingCount > count)
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * count;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    totalPrice += count * price;
                    discountedCounts[wareCategoryId] += count;
                    // The -1 marker is kept as it is, so an unlimited category never runs out.
                    if (remainingCount != -1)
                        remainingCounts[wareCategoryId] -= count;
                }
                else
                {
                    // Only capped categories reach here, so remainingCount is positive and only
                    // that many units are discounted.
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * remainingCount;
                        if (discount.DiscountGroups.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * remainingCount;
                        if (discount.DiscountGroups.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    // The partial units are counted and the category's cap is used up.
                    totalPrice += remainingCount * price;
                    discountedCounts[wareCategoryId] += remainingCount;
                    remainingCounts[wareCategoryId] = 0;
                }
            }

            // Zero means no line matched a category with room left, so no usage is saved.
            if (totalPrice == 0)
                return null;

            // The usage records only the totals and flags. There is nothing to refill when it is
            // deleted, because no shares were used.
            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscount,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscount,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = totalPrice
                                            };

            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        private static DiscountGroupUsage processFactureForWareGroupDiscount(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.UseFamilyMemberCount)
                return processFactureForWareGroupDiscountWithFamilyShare(context, facture);
            else
                return processFactureForWareGroupDiscountWithoutFamilyShare(context, facture);
        }

        /// <summary>
        /// Works like the category share path, but a line is placed in a ware group through its
        /// ware's group links instead of a single category. Units are taken from the member's
        /// per-group shares, dearest first, and detail rows are saved per group.
        /// </summary>
        private static DiscountGroupUsage processFactureForWareGroupDiscountWithFamilyShare(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Count == 0)
                return null;

            // find share for this member
            var sharesQuery = from s in context.DiscountGroupWareGroupMemberShares
                              where s.MemberId == facture.Member.Id && s.DiscountGroupId == facture.Member.DiscountGroup.Id
                              select s;
            var shares = sharesQuery.ToList();

            // These are the ware groups that the member's discount group has discount rows for.
            // They are used to pick which of a ware's groups applies.
            List<int> discountGroupWareGroupIds = facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Select(wgd => wgd.WareGroupId).ToList();

            // fill the categories share in dictionaries
            Dictionary<int, int> remainingCounts = new Dictionary<int, int>();
            Dictionary<int, int> discountedCounts = new Dictionary<int, int>();
            Dictionary<int, float> usageForDatabase = new Dictionary<int, float>();
            foreach (DiscountGroupWareGroupMemberShare share in shares)
            {
                // Dictionary.Add throws on a second share row for the same ware group, so one row
                // per group is expected.
                remainingCounts.Add(share.WareGroupId, share.RemainingShareCount);
                discountedCounts.Add(share.WareGroupId, 0);
                usageForDatabase.Add(share.WareGroupId, 0f);
            }

            int totalPrice = 0;
            int totalGroupDiscount = 0;
            int totalRestaurantDiscount = 0;
            // getting all the wares in order
            // note that order is by descriptions price + price
            var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price).ToList();
            foreach (var container in containers)
            {
                // A ware can be linked to several groups. The first link whose group has a
                // discount row in this discount group is used. FirstOrDefault gives 0 when none
                // match, which the next test treats as no group.
                int wareGroupId = container.Ware.WareGroupWares.Where(wgw => discountGroupWareGroupIds.Contains(wgw.WareGruopId)).Select(wgw => wgw.WareGruopId).FirstOrDefault();
                if (wareGroupId == 0)
                    continue;
                // A group with a discount row but no share row for this member is skipped.
                if (!remainingCounts.Keys.Contains(wareGroupId))
                    continue;

                // A missing Price or DescriptionsPrice counts as 0.
                int price = (container.Price.HasValue ? container.Price.Value : 0) + (container.DescriptionsPrice.HasValue ? container.DescriptionsPrice.Value : 0);
                int count = -(int)container.Quantity.Value;

                // The discount row for the chosen ware group supplies the percentages.
                DiscountGroupWareGroupDiscount discount = facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Where(wcd => wcd.WareGroup.Id == wareGroupId).FirstOrDefault();
                int remainingCount = remainingCounts[wareGroupId];
                // A ware group whose share is used up gets no more discount on this facture.
                if (remainingCount == 0)
                    continue;

                // A whole line is discounted when it fits in the group's remaining share.
                // Otherwise only the remaining units are.
                if (remainingCount > count)
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * count;
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * count;
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    // The full line is counted and its units are taken from this group's share.
                    totalPrice += count * price;
                    discountedCounts[wareGroupId] += count;
                    usageForDatabase[wareGroupId] += count;
                    remainingCounts[wareGroupId] -= count;
                }
                else
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * remainingCount;
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * remainingCount;
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    // Only the remaining units are counted, and this group's share reaches 0.
                    totalPrice += remainingCount * price;
                    discountedCounts[wareGroupId] += remainingCount;
                    usageForDatabase[wareGroupId] += remainingCount;
                    remainingCounts[wareGroupId] = 0;
                }
            }

            // Zero means no line fell in a ware group with share left, so nothing is saved.
            if (totalPrice == 0)
                return null;

            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscount,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscount,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = totalPrice
                                            };

            // mark remaing shares based on the new remaining count
            foreach (int wareGroupId in discountedCounts.Keys)
            {
                // Share rows of groups that gave no units keep their stored counts.
                if (discountedCounts[wareGroupId] == 0)
                    continue;

                DiscountGroupWareGroupMemberShare share = shares.Where(s => s.WareGroupId == wareGroupId).FirstOrDefault();
                // The lowered count on the tracked share row is saved with the usage.
                share.RemainingShareCount = remainingCounts[wareGroupId];
            }

            foreach (var pair in usageForDatabase)
            {
                // Only groups that gave units get a detail row, which DeleteDiscountGroupUsage
                // later adds back.
                if (pair.Value == 0)
                    continue;

                usage.DiscountGroupWareGroupUsageDetails.Add(new DiscountGroupWareGroupUsageDetail()
                                                                {
                                                                    WareGroupId =  pair.Key, 
                                                                    UsedQuantity = pair.Value
                                                                });
            }

            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        /// <summary>
        /// Works like the category path without shares, but by ware group. A line's group is the
        /// first of its ware's links that has a discount row, and each group's units are capped by
        /// its WareCount, or unlimited when that is 0.
        /// </summary>
        private static DiscountGroupUsage processFactureForWareGroupDiscountWithoutFamilyShare(PosModelEntities context, Facture facture)
        {
            if (facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Count == 0)
                return null;

            // Only ware groups with a discount row in this discount group can be chosen for a
            // line.
            List<int> discountGroupWareGroupIds = facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Select(wgd => wgd.WareGroupId).ToList();

            // fill the categories share in dictionaries
            Dictionary<int, int> remainingCounts = new Dictionary<int, int>();
            Dictionary<int, int> discountedCounts = new Dictionary<int, int>();
            foreach (DiscountGroupWareGroupDiscount discount in facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts)
            {
                // -1 marks an unlimited group. It is never decremented and never reaches 0.
                if (discount.WareCount == 0)
                {
                    remainingCounts.Add(discount.WareGroupId, -1);
                }
                else
                {
                    remainingCounts.Add(discount.WareGroupId, discount.WareCount);
                }
                // Dictionary.Add throws if two discount rows name the same ware group.
                discountedCounts.Add(discount.WareGroupId, 0);
            }

            int totalPrice = 0;
            int totalGroupDiscount = 0;
            int totalRestaurantDiscount = 0;
            // getting all the wares in order
            // note that order is by descriptions price + price
            var containers = facture.FactureContainers.OrderByDescending(fc => fc.DescriptionsPrice + fc.Price);
            foreach (var container in containers)
            {
                // The first link to a discounted group wins. 0 from FirstOrDefault means the ware
                // is in none of those groups.
                int wareGroupId = container.Ware.WareGroupWares.Where(wgw => discountGroupWareGroupIds.Contains(wgw.WareGruopId)).Select(wgw => wgw.WareGruopId).FirstOrDefault();
                if (wareGroupId == 0)
                    continue;
                if (!remainingCounts.Keys.Contains(wareGroupId))
                    continue;

                int count = -(int)container.Quantity.Value;

                int price = (container.Price.HasValue ? container.Price.Value : 0) + (container.DescriptionsPrice.HasValue ? container.DescriptionsPrice.Value : 0);

                DiscountGroupWareGroupDiscount discount = facture.Member.DiscountGroup.DiscountGroupWareGroupDiscounts.Where(wcd => wcd.WareGroup.Id == wareGroupId).FirstOrDefault();
                int remainingCount = remainingCounts[wareGroupId];
                if (remainingCount == 0)
                    continue;

                // Unlimited groups, and capped groups with more room than this line, take the
                // whole line.
                if (remainingCount == -1 || remainingCount > count)
                {
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * count;
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * count) * (price / 100f));
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * count;
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    totalPrice += count * price;
                    discountedCounts[wareGroupId] += count;

                    // Only a capped group's count goes down, so -1 stays unlimited.
                    if (remainingCount != -1)
                        remainingCounts[wareGroupId] -= count;
                }
                else
                {
                    // Reached only for capped groups whose remaining room is at most the line's
                    // units.
                    if (discount.GroupDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.GroupDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = discount.GroupDiscountPercent;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.GroupDiscountPercent * remainingCount;
                        if (discount.DiscountGroup.ApplyGroupDiscountOnFacture)
                        {
                            container.DiscountPercent = 0;
                            container.DiscountPrice = discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalGroupDiscount += discountPrice;
                    }
                    if (discount.RestaurantDiscountPercent <= 100)
                    {
                        int discountPrice = (int)((discount.RestaurantDiscountPercent * remainingCount) * (price / 100f));
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPercent += discount.RestaurantDiscountPercent;
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    else
                    {
                        int discountPrice = discount.RestaurantDiscountPercent * remainingCount;
                        if (discount.DiscountGroup.ApplyRestaurantDiscountOnFacture)
                        {
                            container.DiscountPrice += discountPrice;
                            container.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
                        }

                        totalRestaurantDiscount += discountPrice;
                    }
                    totalPrice += remainingCount * price;
                    discountedCounts[wareGroupId] += remainingCount;
                    // The cap is used up, and later lines in this group are skipped.
                    remainingCounts[wareGroupId] = 0;
                }
            }

            // Zero means no line was discounted, so no usage is saved.
            if (totalPrice == 0)
                return null;

            DiscountGroupUsage usage = new DiscountGroupUsage()
                                            {
                                                Facture = facture,
                                                Member = facture.Member,
                                                DiscountGroups = facture.Member.DiscountGroup,
                                                RestaurantDiscountPrice = totalRestaurantDiscount,
                                                IsRestaurantDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyRestaurantDiscountOnFacture,
                                                GroupDiscountPrice = totalGroupDiscount,
                                                IsGroupDiscountAppliedOnFacture = facture.Member.DiscountGroup.ApplyGroupDiscountOnFacture,
                                                DiscountablePrice = totalPrice
                                            };

            // Only the usage row is added, because this path keeps no shares.
            context.AddToDiscountGroupUsages(usage);
            context.SaveChanges();

            return usage;
        }

        /// <summary>
        /// Decides whether the member may use the group on this facture. It counts the member's
        /// earlier usages on factures dated inside the group's period up to this facture's date and
        /// refuses once that count reaches UsageCount.
        /// </summary>
        private static bool canUseDiscount(PosModelEntities context, Facture facture)
        {
            // 0 means no limit. A null UsageCount fails this test, but the later comparison with
            // null is false, so it also ends in true.
            if (facture.Member.DiscountGroup.UsageCount == 0)
                return true;

            // This starting value is always replaced by one of the cases below.
            DateTime fromDate = DateTime.Now;
            switch (facture.Member.DiscountGroup.UsagePeriodType)
            {
                // Each period type starts the window at the start of the day, week, month or year
                // containing the facture's date, using DateTimeUtility.
                case (int)DiscountGroupPeriodEnumeration.Day:
                    fromDate = DateTimeUtility.GetStartDateOfDay(facture.Date.Value);
                    break;
                case (int)DiscountGroupPeriodEnumeration.Week:
                    fromDate = DateTimeUtility.GetStartDateOfWeek(facture.Date.Value);
                    break;
                case (int)DiscountGroupPeriodEnumeration.Month:
                    fromDate = DateTimeUtility.GetStartDateOfMonth(facture.Date.Value);
                    break;
                case (int)DiscountGroupPeriodEnumeration.Year:
                    fromDate = DateTimeUtility.GetStartDateOfYear(facture.Date.Value);
                    break;
                // For any other period type the window starts at the facture's own date. The
                // strict bounds below then leave an empty range, so the count is 0.
                default:
                    fromDate = facture.Date.Value;
                    break;
            }

            // Both bounds are strict, so usages on factures dated exactly at the start of the
            // window or exactly at this facture's time are not counted. This also keeps the
            // current facture out of the count.
            var usagesQuery = from u in context.DiscountGroupUsages
                              where u.Member.Id == facture.Member.Id & u.Facture.Date > fromDate & u.Facture.Date < facture.Date.Value
                              select u;
            int usagesCount = usagesQuery.Count();
            // With UsageCount 2 and a Month period, two usages on earlier factures this month mean
            // this facture gets no discount.
            if (usagesCount >= facture.Member.DiscountGroup.UsageCount)
                return false;

            return true;
        }

        /// <summary>
        /// Marks the facture as having a group discount. When at least one amount was applied on
        /// the facture, it puts the sum of the applied group and restaurant totals in
        /// DiscountPrice, clears DiscountPercent and tags the source as the discount group.
        /// </summary>
        private static void updateFactureDiscountGroupData(PosModelEntities context, int factureId, DiscountGroupUsage usage)
        {
            // This runs in ProcessFacture's context, where the facture is already tracked, so the
            // query returns that same tracked instance.
            var factureQuery = from f in context.Factures
                               where f.Id == factureId
                               select f;
            List<Facture> factures = factureQuery.ToList();

            // If the facture row is missing, nothing is changed, even though the usage was already
            // saved.
            if (factures.Count == 0)
                return;

            Facture facture = factures[0];
            // The flag is set even when no amount is put on the facture. DeleteDiscountGroupUsage
            // clears it again.
            facture.HasDiscountGroup = true;
            int discountPrice = 0;

            // Only amounts whose apply flag was set go onto the facture. Example: group 300
            // applied and restaurant 150 not applied gives a DiscountPrice of 300.
            if (usage.IsGroupDiscountAppliedOnFacture)
                discountPrice += usage.GroupDiscountPrice;
            if (usage.IsRestaurantDiscountAppliedOnFacture)
                discountPrice += usage.RestaurantDiscountPrice;

            // When neither amount applies, the facture's existing DiscountPercent, DiscountPrice
            // and DiscountSourceTypeId stay as they were.
            if (discountPrice != 0)
            {
                facture.DiscountPercent = 0;
                facture.DiscountPrice = discountPrice;
                facture.DiscountSourceTypeId = (int)DiscountSourceEnumeration.DiscountGroup;
            }

            // This call writes the facture fields. The line discounts and the usage were already
            // saved by the calculator.
            context.SaveChanges();
        }
    }
}
