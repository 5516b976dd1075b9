namespace Zennenex.POS.Business
{
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    
    
    /// <summary>
    /// There are no comments for PosModelEntities in the schema.
    /// </summary>
    public class PosModelEntities : ObjectContext
    {

        /// <summary>
        /// Initializes a new PosModelEntities object using the connection string found in the 'PosModelEntities' section of the application configuration file.
        /// </summary>
        public PosModelEntities() : 
                base("name=PosModelEntities", "PosModelEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new PosModelEntities object.
        /// </summary>
        public PosModelEntities(string connectionString) : 
                base(connectionString, "PosModelEntities")
        {
        }
    
        /// <summary>
        /// Initialize a new PosModelEntities object.
        /// </summary>
        public PosModelEntities(EntityConnection connection) : 
                base(connection, "PosModelEntities")
        {
        }



        /// <summary>
        /// There are no comments for WareCategories in the schema.
        /// </summary>
        public ObjectSet<WareCategory> WareCategories
        {
            get
            {
                // The set is created on first access and cached for the lifetime of this context,
                // so every later read returns the same ObjectSet. The null check has no locking,
                // which matches ObjectContext itself being meant for one thread at a time.
                if ((this._WareCategories == null))
                {
                    // The string must equal the entity set name in the "PosModelEntities"
                    // container. It resolves only because the constructors name that container as
                    // the default.
                    this._WareCategories = base.CreateObjectSet<WareCategory>("WareCategories");
                }
                return this._WareCategories;
            }
        }
        private ObjectSet<WareCategory> _WareCategories;


        /// <summary>
        /// There are no comments for DiscountGroupAllWaresDiscounts in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupAllWaresDiscount> DiscountGroupAllWaresDiscounts
        {
            get
            {
                if ((this._DiscountGroupAllWaresDiscounts == null))
                {
                    this._DiscountGroupAllWaresDiscounts = base.CreateObjectSet<DiscountGroupAllWaresDiscount>("DiscountGroupAllWaresDiscounts");
                }
                return this._DiscountGroupAllWaresDiscounts;
            }
        }
        private ObjectSet<DiscountGroupAllWaresDiscount> _DiscountGroupAllWaresDiscounts;


        /// <summary>
        /// There are no comments for DiscountGroupDiscountTypes in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupDiscountType> DiscountGroupDiscountTypes
        {
            get
            {
                if ((this._DiscountGroupDiscountTypes == null))
                {
                    this._DiscountGroupDiscountTypes = base.CreateObjectSet<DiscountGroupDiscountType>("DiscountGroupDiscountTypes");
                }
                return this._DiscountGroupDiscountTypes;
            }
        }
        private ObjectSet<DiscountGroupDiscountType> _DiscountGroupDiscountTypes;


        /// <summary>
        /// There are no comments for DiscountGroups in the schema.
        /// </summary>
        public ObjectSet<DiscountGroup> DiscountGroups
        {
            get
            {
                if ((this._DiscountGroups == null))
                {
                    this._DiscountGroups = base.CreateObjectSet<DiscountGroup>("DiscountGroups");
                }
                return this._DiscountGroups;
            }
        }
        private ObjectSet<DiscountGroup> _DiscountGroups;


        /// <summary>
        /// There are no comments for DiscountGroupUsages in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupUsage> DiscountGroupUsages
        {
            get
            {
                if ((this._DiscountGroupUsages == null))
                {
                    this._DiscountGroupUsages = base.CreateObjectSet<DiscountGroupUsage>("DiscountGroupUsages");
                }
                return this._DiscountGroupUsages;
            }
        }
        private ObjectSet<DiscountGroupUsage> _DiscountGroupUsages;


        /// <summary>
        /// There are no comments for DiscountGroupWareCategoryDiscounts in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareCategoryDiscount> DiscountGroupWareCategoryDiscounts
        {
            get
            {
                if ((this._DiscountGroupWareCategoryDiscounts == null))
                {
                    this._DiscountGroupWareCategoryDiscounts = base.CreateObjectSet<DiscountGroupWareCategoryDiscount>("DiscountGroupWareCategoryDiscounts");
                }
                return this._DiscountGroupWareCategoryDiscounts;
            }
        }
        private ObjectSet<DiscountGroupWareCategoryDiscount> _DiscountGroupWareCategoryDiscounts;


        /// <summary>
        /// There are no comments for Factures in the schema.
        /// </summary>
        public ObjectSet<Facture> Factures
        {
            get
            {
                if ((this._Factures == null))
                {
                    this._Factures = base.CreateObjectSet<Facture>("Factures");
                }
                return this._Factures;
            }
        }
        private ObjectSet<Facture> _Factures;


        /// <summary>
        /// There are no comments for FactureContainers in the schema.
        /// </summary>
        public ObjectSet<FactureContainer> FactureContainers
        {
            get
            {
                if ((this._FactureContainers == null))
                {
                    this._FactureContainers = base.CreateObjectSet<FactureContainer>("FactureContainers");
                }
                return this._FactureContainers;
            }
        }
        private ObjectSet<FactureContainer> _FactureContainers;


        /// <summary>
        /// There are no comments for Wares in the schema.
        /// </summary>
        public ObjectSet<Ware> Wares
        {
            get
            {
                if ((this._Wares == null))
                {
                    this._Wares = base.CreateObjectSet<Ware>("Wares");
                }
                return this._Wares;
            }
        }
        private ObjectSet<Ware> _Wares;


        /// <summary>
        /// There are no comments for MEMBER in the schema.
        /// </summary>
        public ObjectSet<MEMBER> MEMBER
        {
            get
            {
                if ((this._MEMBER == null))
                {
                    // The entity set is named "MEMBER", matching the property and the entity type,
                    // so it is not pluralised like the other sets.
                    this._MEMBER = base.CreateObjectSet<MEMBER>("MEMBER");
                }
                return this._MEMBER;
            }
        }
        private ObjectSet<MEMBER> _MEMBER;


        /// <summary>
        /// There are no comments for DiscountGroupAllWaresMemberShares in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupAllWaresMemberShare> DiscountGroupAllWaresMemberShares
        {
            get
            {
                if ((this._DiscountGroupAllWaresMemberShares == null))
                {
                    this._DiscountGroupAllWaresMemberShares = base.CreateObjectSet<DiscountGroupAllWaresMemberShare>("DiscountGroupAllWaresMemberShares");
                }
                return this._DiscountGroupAllWaresMemberShares;
            }
        }
        private ObjectSet<DiscountGroupAllWaresMemberShare> _DiscountGroupAllWaresMemberShares;


        /// <summary>
        /// There are no comments for DiscountGroupWareCategoryMemberShares in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareCategoryMemberShare> DiscountGroupWareCategoryMemberShares
        {
            get
            {
                if ((this._DiscountGroupWareCategoryMemberShares == null))
                {
                    this._DiscountGroupWareCategoryMemberShares = base.CreateObjectSet<DiscountGroupWareCategoryMemberShare>("DiscountGroupWareCategoryMemberShares");
                }
                return this._DiscountGroupWareCategoryMemberShares;
            }
        }
        private ObjectSet<DiscountGroupWareCategoryMemberShare> _DiscountGroupWareCategoryMemberShares;


        /// <summary>
        /// There are no comments for DiscountGroupAllWaresUsageDetails in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupAllWaresUsageDetail> DiscountGroupAllWaresUsageDetails
        {
            get
            {
                if ((this._DiscountGroupAllWaresUsageDetails == null))
                {
                    this._DiscountGroupAllWaresUsageDetails = base.CreateObjectSet<DiscountGroupAllWaresUsageDetail>("DiscountGroupAllWaresUsageDetails");
                }
                return this._DiscountGroupAllWaresUsageDetails;
            }
        }
        private ObjectSet<DiscountGroupAllWaresUsageDetail> _DiscountGroupAllWaresUsageDetails;


        /// <summary>
        /// There are no comments for DiscountGroupWareCategoryUsageDetails in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareCategoryUsageDetail> DiscountGroupWareCategoryUsageDetails
        {
            get
            {
                if ((this._DiscountGroupWareCategoryUsageDetails == null))
                {
                    this._DiscountGroupWareCategoryUsageDetails = base.CreateObjectSet<DiscountGroupWareCategoryUsageDetail>("DiscountGroupWareCategoryUsageDetails");
                }
                return this._DiscountGroupWareCategoryUsageDetails;
            }
        }
        private ObjectSet<DiscountGroupWareCategoryUsageDetail> _DiscountGroupWareCategoryUsageDetails;


        /// <summary>
        /// There are no comments for DiscountGroupWareGroupDiscounts in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareGroupDiscount> DiscountGroupWareGroupDiscounts
        {
            get
            {
                if ((this._DiscountGroupWareGroupDiscounts == null))
                {
                    this._DiscountGroupWareGroupDiscounts = base.CreateObjectSet<DiscountGroupWareGroupDiscount>("DiscountGroupWareGroupDiscounts");
                }
                return this._DiscountGroupWareGroupDiscounts;
            }
        }
        private ObjectSet<DiscountGroupWareGroupDiscount> _DiscountGroupWareGroupDiscounts;


        /// <summary>
        /// There are no comments for DiscountGroupWareGroupMemberShares in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareGroupMemberShare> DiscountGroupWareGroupMemberShares
        {
            get
            {
                if ((this._DiscountGroupWareGroupMemberShares == null))
                {
                    this._DiscountGroupWareGroupMemberShares = base.CreateObjectSet<DiscountGroupWareGroupMemberShare>("DiscountGroupWareGroupMemberShares");
                }
                return this._DiscountGroupWareGroupMemberShares;
            }
        }
        private ObjectSet<DiscountGroupWareGroupMemberShare> _DiscountGroupWareGroupMemberShares;


        /// <summary>
        /// There are no comments for DiscountGroupWareGroupUsageDetails in the schema.
        /// </summary>
        public ObjectSet<DiscountGroupWareGroupUsageDetail> DiscountGroupWareGroupUsageDetails
        {
            get
            {
                if ((this._DiscountGroupWareGroupUsageDetails == null))
                {
                    this._DiscountGroupWareGroupUsageDetails = base.CreateObjectSet<DiscountGroupWareGroupUsageDetail>("DiscountGroupWareGroupUsageDetails");
                }
                return this._DiscountGroupWareGroupUsageDetails;
            }
        }
        private ObjectSet<DiscountGroupWareGroupUsageDetail> _DiscountGroupWareGroupUsageDetails;


        /// <summary>
        /// There are no comments for WareGroups in the schema.
        /// </summary>
        public ObjectSet<WareGroup> WareGroups
        {
            get
            {
                if ((this._WareGroups == null))
                {
                    this._WareGroups = base.CreateObjectSet<WareGroup>("WareGroups");
                }
                return this._WareGroups;
            }
        }
        private ObjectSet<WareGroup> _WareGroups;


        /// <summary>
        /// There are no comments for WareGroupWares in the schema.
        /// </summary>
        public ObjectSet<WareGroupWare> WareGroupWares
        {
            get
            {
                if ((this._WareGroupWares == null))
                {
                    this._WareGroupWares = base.CreateObjectSet<WareGroupWare>("WareGroupWares");
                }
                return this._WareGroupWares;
            }
        }
        private ObjectSet<WareGroupWare> _WareGroupWares;

        /// <summary>
        /// Deprecated Method for adding a new object to the WareCategories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWareCategories(WareCategory wareCategory)
        {
            // Attaches the entity in the Added state under the named set. Nothing reaches the
            // database until SaveChanges is called, and adding an entity whose key is already
            // tracked raises an error.
            base.AddObject("WareCategories", wareCategory);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupAllWaresDiscounts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupAllWaresDiscounts(DiscountGroupAllWaresDiscount discountGroupAllWaresDiscount)
        {
            base.AddObject("DiscountGroupAllWaresDiscounts", discountGroupAllWaresDiscount);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupDiscountTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupDiscountTypes(DiscountGroupDiscountType discountGroupDiscountType)
        {
            base.AddObject("DiscountGroupDiscountTypes", discountGroupDiscountType);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroups(DiscountGroup discountGroup)
        {
            base.AddObject("DiscountGroups", discountGroup);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupUsages EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupUsages(DiscountGroupUsage discountGroupUsage)
        {
            base.AddObject("DiscountGroupUsages", discountGroupUsage);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareCategoryDiscounts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareCategoryDiscounts(DiscountGroupWareCategoryDiscount discountGroupWareCategoryDiscount)
        {
            base.AddObject("DiscountGroupWareCategoryDiscounts", discountGroupWareCategoryDiscount);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Factures EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFactures(Facture facture)
        {
            base.AddObject("Factures", facture);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the FactureContainers EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToFactureContainers(FactureContainer factureContainer)
        {
            base.AddObject("FactureContainers", factureContainer);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Wares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWares(Ware ware)
        {
            base.AddObject("Wares", ware);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the MEMBER EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMEMBER(MEMBER mEMBER)
        {
            // Uses the set name "MEMBER", which must stay in step with the MEMBER property's
            // CreateObjectSet call.
            base.AddObject("MEMBER", mEMBER);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupAllWaresMemberShares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupAllWaresMemberShares(DiscountGroupAllWaresMemberShare discountGroupAllWaresMemberShare)
        {
            base.AddObject("DiscountGroupAllWaresMemberShares", discountGroupAllWaresMemberShare);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareCategoryMemberShares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareCategoryMemberShares(DiscountGroupWareCategoryMemberShare discountGroupWareCategoryMemberShare)
        {
            base.AddObject("DiscountGroupWareCategoryMemberShares", discountGroupWareCategoryMemberShare);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupAllWaresUsageDetails EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupAllWaresUsageDetails(DiscountGroupAllWaresUsageDetail discountGroupAllWaresUsageDetail)
        {
            base.AddObject("DiscountGroupAllWaresUsageDetails", discountGroupAllWaresUsageDetail);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareCategoryUsageDetails EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareCategoryUsageDetails(DiscountGroupWareCategoryUsageDetail discountGroupWareCategoryUsageDetail)
        {
            base.AddObject("DiscountGroupWareCategoryUsageDetails", discountGroupWareCategoryUsageDetail);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareGroupDiscounts EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareGroupDiscounts(DiscountGroupWareGroupDiscount discountGroupWareGroupDiscount)
        {
            base.AddObject("DiscountGroupWareGroupDiscounts", discountGroupWareGroupDiscount);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareGroupMemberShares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareGroupMemberShares(DiscountGroupWareGroupMemberShare discountGroupWareGroupMemberShare)
        {
            base.AddObject("DiscountGroupWareGroupMemberShares", discountGroupWareGroupMemberShare);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the DiscountGroupWareGroupUsageDetails EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToDiscountGroupWareGroupUsageDetails(DiscountGroupWareGroupUsageDetail discountGroupWareGroupUsageDetail)
        {
            base.AddObject("DiscountGroupWareGroupUsageDetails", discountGroupWareGroupUsageDetail);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the WareGroups EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWareGroups(WareGroup wareGroup)
        {
            base.AddObject("WareGroups", wareGroup);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the WareGroupWares EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToWareGroupWares(WareGroupWare wareGroupWare)
        {
            base.AddObject("WareGroupWares", wareGroupWare);
        }


        /// <summary>
        /// Inserts a member's all-wares discount shares for the given month. The Insert and Change
        /// procedures take the same two arguments, so calling the wrong one still compiles and
        /// runs.
        /// </summary>
        public int InsertMemberDiscountGroupSharesForAllWares(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                // A null memberId still produces a parameter, typed as int and carrying no value,
                // so the procedure always receives the full parameter list and sees MemberId as
                // NULL rather than failing for a missing argument.
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            // Runs the function import by name and returns the affected-row count reported by the
            // store. This count can cover several share rows, so it is not a success flag.
            // Parameter names must match the imported function's parameter names exactly, and a
            // rename on either side breaks the call at run time, not at compile time.
            return base.ExecuteFunction("InsertMemberDiscountGroupSharesForAllWares", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Inserts a member's ware-category discount shares for the given month. A null argument is
        /// passed through as a typed NULL and is not rejected here.
        /// </summary>
        public int InsertMemberDiscountGroupSharesForWareCategories(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            return base.ExecuteFunction("InsertMemberDiscountGroupSharesForWareCategories", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Changes an existing member's all-wares shares for the given month, using the same
        /// parameter names as the insert variant.
        /// </summary>
        public int ChangeMemberDiscountGroupSharesForAllWares(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            return base.ExecuteFunction("ChangeMemberDiscountGroupSharesForAllWares", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Changes a member's ware-category shares for the given month.
        /// </summary>
        public int ChangeMemberDiscountGroupSharesForWareCategories(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            return base.ExecuteFunction("ChangeMemberDiscountGroupSharesForWareCategories", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Passes the member, the discount group and both the previous and the new family size, so
        /// the procedure can adjust existing all-wares shares from the old size to the new one. Any
        /// argument left null reaches the procedure as a typed NULL.
        /// </summary>
        public int ChangeMemberFamilyMemberCountForAllWares(Nullable<int> memberId, Nullable<int> discountGroupId, Nullable<int> previousFamilyMemberCount, Nullable<int> newFamilyMemberCount)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter discountGroupIdParameter;
            if (discountGroupId.HasValue)
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", discountGroupId);
            }
            else
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", typeof(int));
            }


            ObjectParameter previousFamilyMemberCountParameter;
            if (previousFamilyMemberCount.HasValue)
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", previousFamilyMemberCount);
            }
            else
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", typeof(int));
            }


            ObjectParameter newFamilyMemberCountParameter;
            if (newFamilyMemberCount.HasValue)
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", newFamilyMemberCount);
            }
            else
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", typeof(int));
            }


            // Parameters are sent in the order MemberId, DiscountGroupId,
            // PreviousFamilyMemberCount, NewFamilyMemberCount. Binding is by name, so swapping the
            // two counts here would not be caught and would apply the change in reverse.
            return base.ExecuteFunction("ChangeMemberFamilyMemberCountForAllWares", memberIdParameter, discountGroupIdParameter, previousFamilyMemberCountParameter, newFamilyMemberCountParameter);
        }


        /// <summary>
        /// Same contract as the all-wares family-size change, applied to the ware-category shares
        /// of one member in one discount group.
        /// </summary>
        public int ChangeMemberFamilyMemberCountForWareCategories(Nullable<int> memberId, Nullable<int> discountGroupId, Nullable<int> previousFamilyMemberCount, Nullable<int> newFamilyMemberCount)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter discountGroupIdParameter;
            if (discountGroupId.HasValue)
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", discountGroupId);
            }
            else
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", typeof(int));
            }


            ObjectParameter previousFamilyMemberCountParameter;
            if (previousFamilyMemberCount.HasValue)
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", previousFamilyMemberCount);
            }
            else
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", typeof(int));
            }


            ObjectParameter newFamilyMemberCountParameter;
            if (newFamilyMemberCount.HasValue)
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", newFamilyMemberCount);
            }
            else
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", typeof(int));
            }


            return base.ExecuteFunction("ChangeMemberFamilyMemberCountForWareCategories", memberIdParameter, discountGroupIdParameter, previousFamilyMemberCountParameter, newFamilyMemberCountParameter);
        }


        /// <summary>
        /// Takes only the month and no member, so the refresh is not limited to a single member. A
        /// null month is sent as a typed NULL.
        /// </summary>
        public int DiscountGroupRefreshMemberShares(Nullable<int> currentMonth)
        {
            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            // Returns the store's affected-row count for the whole refresh, which can be large
            // when many members are touched.
            return base.ExecuteFunction("DiscountGroupRefreshMemberShares", currentMonthParameter);
        }


        /// <summary>
        /// Inserts a member's ware-group discount shares for the given month.
        /// </summary>
        public int InsertMemberDiscountGroupSharesForWareGroups(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            return base.ExecuteFunction("InsertMemberDiscountGroupSharesForWareGroups", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Changes a member's ware-group shares for the given month.
        /// </summary>
        public int ChangeMemberDiscountGroupSharesForWareGroups(Nullable<int> memberId, Nullable<int> currentMonth)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter currentMonthParameter;
            if (currentMonth.HasValue)
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", currentMonth);
            }
            else
            {
                currentMonthParameter = new ObjectParameter("CurrentMonth", typeof(int));
            }


            return base.ExecuteFunction("ChangeMemberDiscountGroupSharesForWareGroups", memberIdParameter, currentMonthParameter);
        }


        /// <summary>
        /// Same contract as the all-wares family-size change, applied to the ware-group shares of
        /// one member in one discount group.
        /// </summary>
        public int ChangeMemberFamilyMemberCountForWareGroups(Nullable<int> memberId, Nullable<int> discountGroupId, Nullable<int> previousFamilyMemberCount, Nullable<int> newFamilyMemberCount)
        {
            ObjectParameter memberIdParameter;
            if (memberId.HasValue)
            {
                memberIdParameter = new ObjectParameter("MemberId", memberId);
            }
            else
            {
                memberIdParameter = new ObjectParameter("MemberId", typeof(int));
            }


            ObjectParameter discountGroupIdParameter;
            if (discountGroupId.HasValue)
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", discountGroupId);
            }
            else
            {
                discountGroupIdParameter = new ObjectParameter("DiscountGroupId", typeof(int));
            }


            ObjectParameter previousFamilyMemberCountParameter;
            if (previousFamilyMemberCount.HasValue)
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", previousFamilyMemberCount);
            }
            else
            {
                previousFamilyMemberCountParameter = new ObjectParameter("PreviousFamilyMemberCount", typeof(int));
            }


            ObjectParameter newFamilyMemberCountParameter;
            if (newFamilyMemberCount.HasValue)
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", newFamilyMemberCount);
            }
            else
            {
                newFamilyMemberCountParameter = new ObjectParameter("NewFamilyMemberCount", typeof(int));
            }


            return base.ExecuteFunction("ChangeMemberFamilyMemberCountForWareGroups", memberIdParameter, discountGroupIdParameter, previousFamilyMemberCountParameter, newFamilyMemberCountParameter);
        }
    }
}
