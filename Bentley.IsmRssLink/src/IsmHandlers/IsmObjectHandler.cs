/*
 * Processes ISM model objects of the types a subclass names, in phases. HandleObjects runs
 * pre-processing, removal, import, modification and post-processing in that order. Each phase
 * takes its items from lazily cached lists filtered by GetIsmObjectType and calls the matching
 * subclass hook for each item. Every hook call counts progress, is skipped once the current task
 * is cancelled, and has its exceptions reported rather than rethrown. Without update info, the
 * whole model is imported and nothing is removed or modified.
 */
using System;
using System.Collections.Generic;

using Bentley.Structural.Ism.Api_3_0;
using static Bentley.IsmRssLink.GeometryUtils;
using Bentley.Geometry;

namespace Bentley.IsmRssLink.IsmHandlers
{
    abstract class IsmObjectHandler : ObjectHandler, IObjectImportable, IObjectModifiable, IObjectRemovable
    {
        /// <summary>
        /// Each list stays null until its property is first read, then keeps that result for the
        /// life of the handler.
        /// </summary>
        List<IIsmObject> m_ImportItems;
        List<IIsmObject> m_RemovedItems;
        List<IIsmObject> m_ModifiedItems;
        /// <summary>
        /// Null means a full import; otherwise it supplies the added, removed and modified objects
        /// and the updated model.
        /// </summary>
        IIsmUpdateApplicationInfo m_UpdateInfo;
        protected abstract string GetElementName();
        protected abstract IsmObjectType[] GetIsmObjectType();
        protected abstract void ImportElement(IIsmObject element);
        protected abstract void ModifyElement(IIsmObject element);
        protected abstract void RemoveElement(IIsmObject element);

        public virtual bool IsUpdateAllowed() { return true; }

        public override void HandleObjects()
        {
            // When this returns false, no phase runs and no hook is called.
            if (!IsUpdateAllowed())
                return;
            // Removal runs before import, and import runs before modification.
            var actions = new List<Bentley.IsmRssLink.IsmHandlers.IsmObjectHandler.Action>
                 {    
                 PreProcess,
                 Remove,
                 Import, 
                 Modify,  
                 PostProcess};
            actions.ForEach(x => x());
        }

        protected virtual void PreProcess() { }
        protected virtual void PostProcess() { }

        private delegate void Action();

        public delegate void HandlerAction<in T>(T obj);

        protected static void ExecuteTypedAction<T>(HandlerAction<T> action, IIsmObject ismObject)
        {
            // A null object also fails the `is` test, so it is skipped without calling the action.
            if (!(ismObject is T))
                return;
            
            var elm = (T) ismObject;
            action(elm);
        }

        #region Extended Properties
       protected string ActionName { get; set; }
        #endregion

        #region Helper methods
        protected IsmObjectHandler(RssData rssData, IsmData ismData, IIsmUpdateApplicationInfo updateInfo) : base(rssData, ismData) 
        {
            m_UpdateInfo = updateInfo;
        }

        protected string GetHandlerDescription()
        {
            return string.Format("{0} {1}", GetElementName(), ActionName);
        }

        protected bool IsUpdateAction() { return m_UpdateInfo != null; }

        protected IIsmObject GetUpdatedObject(IIsmObject ismObj) {
            // During an update, the object is looked up again by its Id in the updated model.
            if (IsUpdateAction())
                return m_UpdateInfo.UpdatedModel.FindObject(ismObj.Id);
            return ismObj;
        }

        protected List<List<IIsmObject>> ObjectSelector(List<IIsmObject> input, List<Func<IIsmObject, bool>> predicates)
        {
            var output = new List<List<IIsmObject>>();
            // One sublist is returned per predicate, in predicate order; an object matching
            // several predicates appears in each of them, and one matching none appears nowhere.
            predicates.ForEach(p => output.Add(input.FindAll(x => p(x))));
            return output;
        }


        protected List<IIsmObject> ImportedItems
        {
            get
            {
                if (m_ImportItems == null)
                {
                    // A full import takes every object in the model; an update takes only the
                    // added objects.
                    if(m_UpdateInfo != null)
                        m_ImportItems = FilterIsmObjects(m_UpdateInfo.AddedObjects, GetIsmObjectType());
                    else
                        m_ImportItems = FilterIsmObjects(IsmData.Model.GetObjects(), GetIsmObjectType());
                }
                return m_ImportItems;
            }
        }
        protected List<IIsmObject> RemovedItems
        {
            get
            {
                if (m_RemovedItems == null)
                {
                    if (m_UpdateInfo != null)
                        m_RemovedItems = FilterIsmObjects(m_UpdateInfo.RemovedObjects, GetIsmObjectType());
                    else
                        m_RemovedItems = new List<IIsmObject>();
                }
                return m_RemovedItems;
            }
        }
        protected List<IIsmObject> ModifiedItems
        {
            get
            {
                if (m_ModifiedItems == null)
                {
                    if (m_UpdateInfo != null)
                        m_ModifiedItems = FilterIsmObjects(m_UpdateInfo.ModifiedObjects, GetIsmObjectType());
                    else
                        m_ModifiedItems = new List<IIsmObject>();
                }
                return m_ModifiedItems;
            }
        }

        /// <summary>
        /// Reading the three properties here builds and caches all three lists. Each listed item
        /// later gets one progress increment unless the task is cancelled.
        /// </summary>
        public override int GetTotalElementsCount() { return ImportedItems.Count + RemovedItems.Count + ModifiedItems.Count; }

        protected void ForEachElement(HandlerAction<IIsmObject> action, List<IIsmObject> items)
        {
            // Cancellation is checked before each item, so once cancelled the remaining items are
            // walked but not handled.
            items.ForEach(x => { if (!StatusReportMethods.IsCancelled(TaskContext.CurrentTask)) action(x); });
        }
        #endregion

        #region IObjectImportable interface

        public virtual void Import()
        {
            // ActionName is set before any item is handled, so GetHandlerDescription names the
            // current phase.
            ActionName = StringTable.ids_Import;
            ImportedItems.ForEach(x => { if (!StatusReportMethods.IsCancelled(TaskContext.CurrentTask)) _ImportElement(x); });
        }

        protected void _ImportElement(IIsmObject element)
        {
            // Progress is counted before the hook runs, so items that throw still advance it.
            StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
            try
            {
                ImportElement(element);
            }
            catch (Exception e)
            {
                // The error is reported with the element, and the loop continues with the next
                // item.
                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(@"An error occurred on ""Import""  (Error message: {0})", e.Message), element);
            }
        }
        #endregion

        #region IObjectModifiable interface

        public virtual void Modify()
        {
            ActionName = StringTable.ids_Modify;
            ForEachElement(_ModifyElement, ModifiedItems);
        }

        protected void _ModifyElement(IIsmObject element)
        {
            StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
            try
            {
                ModifyElement(element);
            }
            catch (Exception e)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(@"An error occurred on ""Modify"" (Error message: {0})", e.Message), element);
            }
        }
        #endregion

        #region IObjectRemovable interface
        public virtual void Remove()
        {
            ActionName = StringTable.ids_Remove;
            ForEachElement(_RemoveElement, RemovedItems);
        }

        protected void _RemoveElement(IIsmObject element)
        {
            StatusReportMethods.IncrementProgress(TaskContext.CurrentTask);
            try
            {
                RemoveElement(element);
            }
            catch (Exception e)
            {
                StatusReportMethods.ReportError(TaskContext.CurrentTask, string.Format(@"An error occurred on ""Remove""  (Error message: {0})", e.Message), element);
            }
        }
        #endregion

        #region Framework Methods
        protected List<IIsmObject> FilterIsmObjects(System.Collections.Generic.IList<Bentley.Structural.Ism.Api_3_0.IIsmObject> items, IsmObjectType[] ismObjectTypes)
        {
            var list = new List<IIsmObject>();
            // An object is added once for each matching entry in the type array, so a repeated
            // type adds it twice; the output keeps the input order.
            foreach (var obj in items)
                foreach (var type in ismObjectTypes)
                    if (obj.IsmType == type)
                        list.Add(obj);
            return list;
        }

        protected IIsmPoint3D GetPoint(IIsmPoint3D pt)
        {
            // Only Z moves: with OriginZ 10, the point (1, 2, 15) becomes (1, 2, 5).
            var origin = Api.NewPoint3D(0, 0, RssData.OriginZ);
            return pt.Minus(origin);
        }

        protected IIsmCurve3D Shifted(IIsmCurve3D curve)
        {
            // This is the same downward shift as GetPoint, applied to a whole curve.
            var v = Api.NewPoint3D(0, 0, -RssData.OriginZ); // This is a vector
            return curve.Offset(v);
        }

        protected IIsmPoint3D[] GetPoints(IIsmPoint3D[] pts)
        {
            var newPts = new IIsmPoint3D[pts.Length];
            // A new array is filled, so the caller's array is left unchanged.
            for (int i = 0; i < pts.Length; ++i)
                newPts[i] = pts[i].Minus(Api.NewPoint3D(0, 0, RssData.OriginZ));
            return newPts;
        }

        protected Bentley.Geometry.DPoint3d GetPoint(Bentley.Geometry.DPoint3d pt)
        {
            // This overload applies the same Z shift to DPoint3d values.
            return new Geometry.DPoint3d(pt.X, pt.Y, pt.Z - RssData.OriginZ);
        }

        #endregion
    }
}
