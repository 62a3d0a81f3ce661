/*
 * Gives sixteen events of the ServiceApi SOAP client hand-written add and remove accessors that
 * never take a lock. Each accessor reads its event's backing field, builds a new delegate with
 * Delegate.Combine or Delegate.Remove, and publishes it with Interlocked.CompareExchange. It
 * retries until no other thread has changed the field between the read and the write. Delegates
 * are immutable, so a subscriber list another thread has already read is never altered, only
 * replaced. No state is shared across events: each accessor pair reads and writes exactly one
 * field.
 */
namespace ServiceDesktop.MainWorkbench.ServiceProxies.com.peldavik.u8icc {
    using System;
    using System.Threading;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class ServiceApi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The add and remove bodies below are the pattern every event in this file repeats,
        /// differing only in delegate type and backing field.
        /// </summary>
        public event GetOperatorCompletedEventHandler GetOperatorCompleted {
            // Subscribing when the field is null works because Delegate.Combine(null, value)
            // returns value itself, so the first handler becomes the whole list.
            add {
                // This snapshot is only a starting guess; the CompareExchange below decides
                // whether it was still current.
                GetOperatorCompletedEventHandler handler = this._getOperatorCompleted;
                GetOperatorCompletedEventHandler previous;
                do {
                    // previous holds the value this iteration assumes the field has, and the
                    // CompareExchange writes only if that assumption still holds.
                    previous = handler;
                    // Combine returns a new delegate and leaves previous untouched, so a retry can
                    // rebuild from a fresh snapshot without undoing anything.
                    GetOperatorCompletedEventHandler combined = (GetOperatorCompletedEventHandler)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still equals previous, and
                    // returns whatever the field held. For example, if this thread read H1 and
                    // another thread then wrote H2, the call returns H2 and the loop repeats with
                    // previous set to H2. The new handler is then combined onto H2, so the other
                    // thread's change is kept.
                    handler = Interlocked.CompareExchange(ref this._getOperatorCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            // Removal uses the same retry loop, so a concurrent add and remove on this event
            // cannot overwrite each other's result.
            remove {
                // If no handlers were ever added, the field is null and Delegate.Remove(null,
                // value) yields null, so the loop ends after one pass.
                GetOperatorCompletedEventHandler handler = this._getOperatorCompleted;
                GetOperatorCompletedEventHandler previous;
                do {
                    previous = handler;
                    // Delegate.Remove drops the last occurrence of value's invocation list. If the
                    // list is [a, b, a] and a is removed, the result is [a, b]. If value is not in
                    // the list, previous comes back unchanged and the write below stores the same
                    // reference.
                    GetOperatorCompletedEventHandler reduced = (GetOperatorCompletedEventHandler)Delegate.Remove(previous, value);
                    // Removing the sole handler leaves reduced null, and this write resets the
                    // field to null rather than to an empty delegate.
                    handler = Interlocked.CompareExchange(ref this._getOperatorCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _addLeaveWordReplyCompleted field.
        /// </summary>
        public event AddLeaveWordReplyCompletedEventHandler AddLeaveWordReplyCompleted {
            // Adding the same handler twice puts it in the list twice; each add appends another
            // entry.
            add {
                AddLeaveWordReplyCompletedEventHandler handler = this._addLeaveWordReplyCompleted;
                AddLeaveWordReplyCompletedEventHandler previous;
                do {
                    previous = handler;
                    // Passing a null value makes Combine return previous unchanged, so a null
                    // subscription leaves the list as it was.
                    AddLeaveWordReplyCompletedEventHandler combined = (AddLeaveWordReplyCompletedEventHandler)Delegate.Combine(previous, value);
                    handler = Interlocked.CompareExchange(ref this._addLeaveWordReplyCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            // After two adds of one handler, one remove deletes only the later entry, so the
            // handler still runs once.
            remove {
                AddLeaveWordReplyCompletedEventHandler handler = this._addLeaveWordReplyCompleted;
                AddLeaveWordReplyCompletedEventHandler previous;
                do {
                    previous = handler;
                    AddLeaveWordReplyCompletedEventHandler reduced = (AddLeaveWordReplyCompletedEventHandler)Delegate.Remove(previous, value);
                    // The loop ends only when CompareExchange returns the exact reference this
                    // pass started from, which proves the write took effect.
                    handler = Interlocked.CompareExchange(ref this._addLeaveWordReplyCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _editOrganizationConstructionCompleted field.
        /// </summary>
        public event EditOrganizationConstructionCompletedEventHandler EditOrganizationConstructionCompleted {
            add {
                EditOrganizationConstructionCompletedEventHandler handler = this._editOrganizationConstructionCompleted;
                EditOrganizationConstructionCompletedEventHandler previous;
                do {
                    previous = handler;
                    EditOrganizationConstructionCompletedEventHandler combined = (EditOrganizationConstructionCompletedEventHandler)Delegate.Combine(previous, value);
                    // Comparing by reference is enough here because every change to the list
                    // creates a new delegate object.
                    handler = Interlocked.CompareExchange(ref this._editOrganizationConstructionCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                EditOrganizationConstructionCompletedEventHandler handler = this._editOrganizationConstructionCompleted;
                EditOrganizationConstructionCompletedEventHandler previous;
                do {
                    previous = handler;
                    // Removing a multicast value works only if its handlers sit next to each
                    // other, in the same order, in previous. Removing [a, b] from [a, b, c] leaves
                    // [c], but [a, c, b] is returned unchanged.
                    EditOrganizationConstructionCompletedEventHandler reduced = (EditOrganizationConstructionCompletedEventHandler)Delegate.Remove(previous, value);
                    handler = Interlocked.CompareExchange(ref this._editOrganizationConstructionCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getChatTypeCompleted field.
        /// </summary>
        public event GetChatTypeCompletedEventHandler GetChatTypeCompleted {
            add {
                GetChatTypeCompletedEventHandler handler = this._getChatTypeCompleted;
                GetChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetChatTypeCompletedEventHandler combined = (GetChatTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // Under contention this call may run several times, and the Combine above is
                    // redone on each pass against the latest list.
                    handler = Interlocked.CompareExchange(ref this._getChatTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetChatTypeCompletedEventHandler handler = this._getChatTypeCompleted;
                GetChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    // This cast always succeeds, because Remove returns null or a delegate of the
                    // source's type.
                    GetChatTypeCompletedEventHandler reduced = (GetChatTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    handler = Interlocked.CompareExchange(ref this._getChatTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _addChatTypeCompleted field.
        /// </summary>
        public event AddChatTypeCompletedEventHandler AddChatTypeCompleted {
            add {
                AddChatTypeCompletedEventHandler handler = this._addChatTypeCompleted;
                AddChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    AddChatTypeCompletedEventHandler combined = (AddChatTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // The first read happens outside the loop, and each later pass reuses the
                    // value CompareExchange returned, so the field is read once per attempt.
                    handler = Interlocked.CompareExchange(ref this._addChatTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                AddChatTypeCompletedEventHandler handler = this._addChatTypeCompleted;
                AddChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    AddChatTypeCompletedEventHandler reduced = (AddChatTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    // If a concurrent add landed first, this write fails, and the handler is then
                    // removed from the list that includes the new subscriber.
                    handler = Interlocked.CompareExchange(ref this._addChatTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _logOutSystemCompleted field.
        /// </summary>
        public event LogOutSystemCompletedEventHandler LogOutSystemCompleted {
            add {
                LogOutSystemCompletedEventHandler handler = this._logOutSystemCompleted;
                LogOutSystemCompletedEventHandler previous;
                do {
                    previous = handler;
                    // The new handler goes to the end of the invocation list, so handlers run in
                    // the order they were subscribed.
                    LogOutSystemCompletedEventHandler combined = (LogOutSystemCompletedEventHandler)Delegate.Combine(previous, value);
                    handler = Interlocked.CompareExchange(ref this._logOutSystemCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                LogOutSystemCompletedEventHandler handler = this._logOutSystemCompleted;
                LogOutSystemCompletedEventHandler previous;
                do {
                    previous = handler;
                    LogOutSystemCompletedEventHandler reduced = (LogOutSystemCompletedEventHandler)Delegate.Remove(previous, value);
                    // A handler that was never added leaves the list unchanged, and this call
                    // writes back the same reference without an error.
                    handler = Interlocked.CompareExchange(ref this._logOutSystemCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getServiceUsedByCodeCompleted field; the event
        /// keeps its lower-case name as declared.
        /// </summary>
        public event getServiceUsedByCodeCompletedEventHandler getServiceUsedByCodeCompleted {
            add {
                getServiceUsedByCodeCompletedEventHandler handler = this._getServiceUsedByCodeCompleted;
                getServiceUsedByCodeCompletedEventHandler previous;
                do {
                    previous = handler;
                    getServiceUsedByCodeCompletedEventHandler combined = (getServiceUsedByCodeCompletedEventHandler)Delegate.Combine(previous, value);
                    // The handler and backing-field types must match, because the cast above and
                    // this ref parameter are both typed to
                    // getServiceUsedByCodeCompletedEventHandler.
                    handler = Interlocked.CompareExchange(ref this._getServiceUsedByCodeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                getServiceUsedByCodeCompletedEventHandler handler = this._getServiceUsedByCodeCompleted;
                getServiceUsedByCodeCompletedEventHandler previous;
                do {
                    previous = handler;
                    getServiceUsedByCodeCompletedEventHandler reduced = (getServiceUsedByCodeCompletedEventHandler)Delegate.Remove(previous, value);
                    // Because the failed attempts never wrote anything, retrying is free of side
                    // effects on the field.
                    handler = Interlocked.CompareExchange(ref this._getServiceUsedByCodeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getOrganizationConstructionCompleted field.
        /// </summary>
        public event GetOrganizationConstructionCompletedEventHandler GetOrganizationConstructionCompleted {
            add {
                GetOrganizationConstructionCompletedEventHandler handler = this._getOrganizationConstructionCompleted;
                GetOrganizationConstructionCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetOrganizationConstructionCompletedEventHandler combined = (GetOrganizationConstructionCompletedEventHandler)Delegate.Combine(previous, value);
                    // Code that has already read the old list keeps its own snapshot, because this
                    // write only swaps which delegate the field points to.
                    handler = Interlocked.CompareExchange(ref this._getOrganizationConstructionCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetOrganizationConstructionCompletedEventHandler handler = this._getOrganizationConstructionCompleted;
                GetOrganizationConstructionCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetOrganizationConstructionCompletedEventHandler reduced = (GetOrganizationConstructionCompletedEventHandler)Delegate.Remove(previous, value);
                    // Removal can race with adds from other threads, but each thread's change is
                    // applied on top of the latest list.
                    handler = Interlocked.CompareExchange(ref this._getOrganizationConstructionCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getLeaveWordTypeCompleted field.
        /// </summary>
        public event GetLeaveWordTypeCompletedEventHandler GetLeaveWordTypeCompleted {
            add {
                GetLeaveWordTypeCompletedEventHandler handler = this._getLeaveWordTypeCompleted;
                GetLeaveWordTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetLeaveWordTypeCompletedEventHandler combined = (GetLeaveWordTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // Two threads adding at once both succeed. One wins the first exchange, and
                    // the other retries against the winner's list, so both handlers end up
                    // subscribed.
                    handler = Interlocked.CompareExchange(ref this._getLeaveWordTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetLeaveWordTypeCompletedEventHandler handler = this._getLeaveWordTypeCompleted;
                GetLeaveWordTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetLeaveWordTypeCompletedEventHandler reduced = (GetLeaveWordTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    // When the list shrinks to nothing, this write stores null, so anything
                    // reading this field must allow for null.
                    handler = Interlocked.CompareExchange(ref this._getLeaveWordTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getServiceTypeCompleted field.
        /// </summary>
        public event GetServiceTypeCompletedEventHandler GetServiceTypeCompleted {
            add {
                GetServiceTypeCompletedEventHandler handler = this._getServiceTypeCompleted;
                GetServiceTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetServiceTypeCompletedEventHandler combined = (GetServiceTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // A pass succeeds whenever the field still holds previous, even if it changed
                    // and then changed back. That is harmless here because an equal reference
                    // means an identical immutable list.
                    handler = Interlocked.CompareExchange(ref this._getServiceTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetServiceTypeCompletedEventHandler handler = this._getServiceTypeCompleted;
                GetServiceTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetServiceTypeCompletedEventHandler reduced = (GetServiceTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    // The loop condition compares the returned value with previous rather than
                    // with reduced, because CompareExchange reports the old value, not the new
                    // one.
                    handler = Interlocked.CompareExchange(ref this._getServiceTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _editChatTypeCompleted field.
        /// </summary>
        public event EditChatTypeCompletedEventHandler EditChatTypeCompleted {
            add {
                EditChatTypeCompletedEventHandler handler = this._editChatTypeCompleted;
                EditChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    EditChatTypeCompletedEventHandler combined = (EditChatTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // This exchange is the only place the add path writes the field, so no partly
                    // built list is ever visible.
                    handler = Interlocked.CompareExchange(ref this._editChatTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                EditChatTypeCompletedEventHandler handler = this._editChatTypeCompleted;
                EditChatTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    EditChatTypeCompletedEventHandler reduced = (EditChatTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    // As with every remove in this file, a duplicate handler is removed one entry
                    // per call.
                    handler = Interlocked.CompareExchange(ref this._editChatTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _addServiceTypeCompleted field.
        /// </summary>
        public event AddServiceTypeCompletedEventHandler AddServiceTypeCompleted {
            add {
                AddServiceTypeCompletedEventHandler handler = this._addServiceTypeCompleted;
                AddServiceTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    AddServiceTypeCompletedEventHandler combined = (AddServiceTypeCompletedEventHandler)Delegate.Combine(previous, value);
                    // A failed exchange leaves handler holding the other thread's list, which
                    // becomes previous on the next pass.
                    handler = Interlocked.CompareExchange(ref this._addServiceTypeCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                AddServiceTypeCompletedEventHandler handler = this._addServiceTypeCompleted;
                AddServiceTypeCompletedEventHandler previous;
                do {
                    previous = handler;
                    AddServiceTypeCompletedEventHandler reduced = (AddServiceTypeCompletedEventHandler)Delegate.Remove(previous, value);
                    // A null value makes Remove return previous unchanged, so unsubscribing null
                    // does nothing.
                    handler = Interlocked.CompareExchange(ref this._addServiceTypeCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getChatRecordByVisitorIDCompleted field.
        /// </summary>
        public event GetChatRecordByVisitorIDCompletedEventHandler GetChatRecordByVisitorIDCompleted {
            add {
                GetChatRecordByVisitorIDCompletedEventHandler handler = this._getChatRecordByVisitorIDCompleted;
                GetChatRecordByVisitorIDCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetChatRecordByVisitorIDCompletedEventHandler combined = (GetChatRecordByVisitorIDCompletedEventHandler)Delegate.Combine(previous, value);
                    // Subscribers are added without a lock, so these accessors never block a
                    // thread that is reading or raising the event.
                    handler = Interlocked.CompareExchange(ref this._getChatRecordByVisitorIDCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetChatRecordByVisitorIDCompletedEventHandler handler = this._getChatRecordByVisitorIDCompleted;
                GetChatRecordByVisitorIDCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetChatRecordByVisitorIDCompletedEventHandler reduced = (GetChatRecordByVisitorIDCompletedEventHandler)Delegate.Remove(previous, value);
                    // Only this event's field is exchanged here, so removals from different events
                    // never contend.
                    handler = Interlocked.CompareExchange(ref this._getChatRecordByVisitorIDCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _loginOperatorCompleted field.
        /// </summary>
        public event LoginOperatorCompletedEventHandler LoginOperatorCompleted {
            add {
                LoginOperatorCompletedEventHandler handler = this._loginOperatorCompleted;
                LoginOperatorCompletedEventHandler previous;
                do {
                    previous = handler;
                    LoginOperatorCompletedEventHandler combined = (LoginOperatorCompletedEventHandler)Delegate.Combine(previous, value);
                    // With no other writers, the first exchange returns previous and the loop ends
                    // after one pass.
                    handler = Interlocked.CompareExchange(ref this._loginOperatorCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                LoginOperatorCompletedEventHandler handler = this._loginOperatorCompleted;
                LoginOperatorCompletedEventHandler previous;
                do {
                    previous = handler;
                    LoginOperatorCompletedEventHandler reduced = (LoginOperatorCompletedEventHandler)Delegate.Remove(previous, value);
                    // Concurrent removals of the same handler stay correct. Each one retries
                    // against the latest list, so two removes delete two entries if present, or
                    // one if only one existed.
                    handler = Interlocked.CompareExchange(ref this._loginOperatorCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _getOrganizationConstructionByParentPkCompleted
        /// field.
        /// </summary>
        public event GetOrganizationConstructionByParentPkCompletedEventHandler GetOrganizationConstructionByParentPkCompleted {
            add {
                GetOrganizationConstructionByParentPkCompletedEventHandler handler = this._getOrganizationConstructionByParentPkCompleted;
                GetOrganizationConstructionByParentPkCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetOrganizationConstructionByParentPkCompletedEventHandler combined = (GetOrganizationConstructionByParentPkCompletedEventHandler)Delegate.Combine(previous, value);
                    // Each failed pass throws away only a newly built delegate, so repeated
                    // retries cost some allocations but never lose a subscription.
                    handler = Interlocked.CompareExchange(ref this._getOrganizationConstructionByParentPkCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                GetOrganizationConstructionByParentPkCompletedEventHandler handler = this._getOrganizationConstructionByParentPkCompleted;
                GetOrganizationConstructionByParentPkCompletedEventHandler previous;
                do {
                    previous = handler;
                    GetOrganizationConstructionByParentPkCompletedEventHandler reduced = (GetOrganizationConstructionByParentPkCompletedEventHandler)Delegate.Remove(previous, value);
                    // A removal that empties the list stores null here, so a later add starts
                    // again from the null case.
                    handler = Interlocked.CompareExchange(ref this._getOrganizationConstructionByParentPkCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
        
        /// <summary>
        /// Same lock-free pattern, applied to the _editRegisterWebSiteCompleted field.
        /// </summary>
        public event EditRegisterWebSiteCompletedEventHandler EditRegisterWebSiteCompleted {
            add {
                EditRegisterWebSiteCompletedEventHandler handler = this._editRegisterWebSiteCompleted;
                EditRegisterWebSiteCompletedEventHandler previous;
                do {
                    previous = handler;
                    EditRegisterWebSiteCompletedEventHandler combined = (EditRegisterWebSiteCompletedEventHandler)Delegate.Combine(previous, value);
                    // This is the last accessor in the file; any new event added to the class
                    // needs the same loop against its own backing field to keep the same
                    // guarantees.
                    handler = Interlocked.CompareExchange(ref this._editRegisterWebSiteCompleted, combined, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
            remove {
                EditRegisterWebSiteCompletedEventHandler handler = this._editRegisterWebSiteCompleted;
                EditRegisterWebSiteCompletedEventHandler previous;
                do {
                    previous = handler;
                    EditRegisterWebSiteCompletedEventHandler reduced = (EditRegisterWebSiteCompletedEventHandler)Delegate.Remove(previous, value);
                    // The loop repeats until the write lands on the exact reference it read, which
                    // ends the lock-free pattern this file applies to every event.
                    handler = Interlocked.CompareExchange(ref this._editRegisterWebSiteCompleted, reduced, previous);
                } while (!object.ReferenceEquals(handler, previous));
            }
        }
    }
}
