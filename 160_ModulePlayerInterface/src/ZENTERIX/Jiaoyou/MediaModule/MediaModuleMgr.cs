/*
 * Keeps one MediaModule per ModuleType in a dictionary and drives those modules from four
 * message-bus handlers registered in the constructor. Init events create or reuse a module. Uninit
 * events tear a module down and remove it. Client-to-SDK commands hand their payload to the module
 * on a thread-pool thread. Activity requests answer through a callback. A static ReaderWriterLock
 * guards the dictionary: init, uninit and the finalizer take it as writers, and lookups take it as
 * readers. Exceptions in the handlers are posted as TafLog messages and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdLog;

namespace Zenterix.Jiaoyou.MediaModule
{
    partial class MediaModuleMgr
    {
        /// <summary>
        /// Maps each module type to its one live module; the handlers and the finalizer touch it
        /// only after acquiring _rwlock.
        /// </summary>
        private Dictionary<ModuleType, MediaModule> _module = new Dictionary<ModuleType, MediaModule>();
        /// <summary>
        /// Static, so every instance shares one lock even though each instance has its own
        /// dictionary.
        /// </summary>
        private static ReaderWriterLock _rwlock = new ReaderWriterLock();
        public MediaModuleMgr ()
        {
            // Each registered handler closes over this instance's _module, so bus events reach
            // this object's modules.
            _init();
            instance = this;
        }

        ~MediaModuleMgr()
        {
            try
            {
                // A 1000 ms timeout makes AcquireWriterLock throw; the outer catch logs that, and
                // the remaining modules are neither uninitialized nor cleared.
                _rwlock.AcquireWriterLock(1000);
                try
                {
                    // If unInit throws for one module, the loop stops there, the exception is
                    // logged and Clear is skipped.
                    foreach (var item in _module)
                    {
                        item.Value.unInit();
                    }
                    _module.Clear();
                }
                catch (Exception exp)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                }
                finally
                {
                    _rwlock.ReleaseWriterLock();
                }
            }
            catch (Exception exp)
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
            }
        }
        
        private void _init()
        {
            
            // The first init for a type creates its module. Later inits for the same type reuse
            // that object and call init on it again.
            CommImpl.Impl.Register(typeof(InitMediaModuleEvent), (obj) => 
            {
                try
                {
                    // This is inside the try block, so if it times out the finally only releases
                    // the lock when this thread holds it.
                    _rwlock.AcquireWriterLock(1000);
                    MediaModule l_module = null;
                    if (obj is InitMediaModuleEvent)
                    {
                        InitMediaModuleEvent cmd = obj as InitMediaModuleEvent;
                        if (!_module.ContainsKey(cmd.iType))
                        {
                            l_module = new MediaModule(cmd.iType);
                            _module[cmd.iType] = l_module;
                        }
                        else
                        {
                            l_module = _module[cmd.iType];
                        }

                    }
                 
                    // init runs while the writer lock is still held, so other handlers' lookups
                    // wait for it or time out.
                    if(l_module!=null)
                        l_module.init(obj);
                    
                }
                catch (Exception exp)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                }
                finally
                {
                    if (_rwlock.IsWriterLockHeld)
                        _rwlock.ReleaseWriterLock();
                }

            });

            CommImpl.Impl.Register(typeof(UnInitMediaModuleEvent), (obj) => 
            {
                if (obj is UnInitMediaModuleEvent)
                {
                    UnInitMediaModuleEvent cmd = obj as UnInitMediaModuleEvent;
                    try
                    {
                        // Waits up to 1500 ms; a timeout throws, which the outer catch logs, and
                        // the module stays registered.
                        _rwlock.AcquireWriterLock(1500);
                        try
                        {
                            // An uninit for a type that has no module does nothing.
                            if (_module.ContainsKey(cmd.iType))
                            {
                                _module[cmd.iType].unInit();
                                _module.Remove(cmd.iType);
                                GC.Collect();
                            }
                        }
                        catch (Exception exp)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                        }
                        finally
                        {
                            _rwlock.ReleaseWriterLock();
                        }
                    }
                    catch (Exception exp)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                    }
                }
            });

            CommImpl.Impl.Register(typeof(Client2ModuleSDK), (obj) =>
            {
                if (obj is Client2ModuleSDK) 
                {
                    MediaModule modue = null;
                    Client2ModuleSDK cmd = obj as Client2ModuleSDK;
                    try
                    {
                        _rwlock.AcquireReaderLock(1000);
                        try
                        {
                            if (_module.ContainsKey(cmd.iType))
                            {
                                modue = _module[cmd.iType];
                            }

                            // The work item is queued even when no module was found; state is then
                            // null and the callback does nothing. The module reference is taken
                            // under the reader lock, but the Client2SDK calls run after that lock
                            // is released.
                            ThreadPool.QueueUserWorkItem((state) =>
                            {
                                try
                                {
                                    if (state != null)
                                    {
                                        // The same payload goes to both the audio and the video
                                        // entry points, and any exception from either call is
                                        // swallowed.
                                        modue?.Client2SDK_Audio(cmd.lUri, cmd.vData);
                                        modue?.Client2SDK_Video(cmd.lUri, cmd.vData);
                                    }
                                }
                                catch { }
                                
                            }, modue);
                        }
                        catch (Exception exp)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                        }
                        finally
                        {
                            _rwlock.ReleaseReaderLock();
                        }
                    }
                    catch (Exception exp)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                    }
                }
            });

            // Replies through cmd.act with isActive false when the lock isn't obtained within 500
            // ms or the type has no module. If obj isn't an IsModuleActiveReq, reading cmd.iType
            // throws, the outer catch logs it, and no reply is sent.
            CommImpl.Impl.RegisterFunc(typeof(IsModuleActiveReq), (obj) =>
            {
                try
                {
                    IsModuleActiveReq cmd = obj as IsModuleActiveReq;
                    bool isActive = false;
                    if (cmd != null)
                    {
                        try
                        {
                            _rwlock.AcquireReaderLock(500);
                            try
                            {
                                if (_module != null && _module.Count > 0 && _module.ContainsKey(cmd.iType))
                                {
                                    // The module's own state decides the answer, read while the
                                    // reader lock is held.
                                    isActive = _module[cmd.iType].isActive();
                                }
                            }
                            catch (Exception exp)
                            {
                                CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                            }
                            finally
                            {
                                _rwlock.ReleaseReaderLock();
                            }
                        }
                        catch (Exception exp)
                        {
                            CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                        }
                    }
                    var rspCmd = new IsModuleActiveRsp();
                    rspCmd.isActive = isActive;
                    rspCmd.iType = cmd.iType;
                    cmd.act?.Invoke(rspCmd);
                }
                catch (Exception exp)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("Exception : {0}", exp.ToString()), true));
                }
            });
        }
    }
}
