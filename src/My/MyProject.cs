/*
 * Lazily creates and caches one default instance of each listed form. Forms hands out a MyForms
 * object through ThreadSafeObjectProvider, and that object is stored per thread, so each thread
 * gets its own set of forms. Each form property builds its form through Create__Instance__ the
 * first time it is read, and again after the form has been disposed. Setting a property to null
 * disposes the form, so the next read creates a fresh one. A per-thread table of form types being
 * built turns a constructor that reads its own default instance into an exception instead of
 * endless recursion.
 */
using System;

namespace BasketballHelper.My
{

    [global::System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    [global::Microsoft.VisualBasic.HideModuleName]
    internal static class MyProject
    {
        [global::System.ComponentModel.Design.HelpKeyword("My.Forms")]
        internal static MyProject.MyForms Forms
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                // The provider builds the MyForms object on this thread's first read and returns
                // that same object on every later read from the same thread.
                return MyProject.m_MyFormsObjectProvider.GetInstance;
            }
        }

        /// <summary>
        /// The field itself is shared, but the value the provider holds is thread-static, so two
        /// threads never share a MyForms object or the forms it creates.
        /// </summary>
        private static MyProject.ThreadSafeObjectProvider<MyProject.MyForms> m_MyFormsObjectProvider = new MyProject.ThreadSafeObjectProvider<MyForms>();

        [global::Microsoft.VisualBasic.MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        internal sealed class MyForms
        {
            /// <summary>
            /// Reading this public field directly never creates a form, unlike the MainForm property,
            /// so it can be checked for null without side effects.
            /// </summary>
            public MainForm m_MainForm;

            /// <summary>
            /// Holds the form types whose constructors are running on this thread; it is created on
            /// first use and exists only for threads that have built a form.
            /// </summary>
            [global::System.ThreadStatic]
            private static global::System.Collections.Hashtable m_FormBeingCreated;

            public MainForm MainForm
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    // Read-through: the field is replaced only when it is null or disposed, so a
                    // live form is returned unchanged.
                    this.m_MainForm = MyProject.MyForms.Create__Instance__<MainForm>(this.m_MainForm);
                    return this.m_MainForm;
                }
                [global::System.Diagnostics.DebuggerNonUserCode]
                set
                {
                    // Assigning the current value does nothing, assigning null disposes the form
                    // and clears the field, and any other value throws.
                    if (this.m_MainForm != value)
                    {
                        if (value != null)
                        {
                            throw new global::System.ArgumentException("Property can only be set to Nothing");
                        }
                        // Only reached with a non-null field, because the field differs from the
                        // value and the value is null, so the Dispose call always has an instance.
                        this.Dispose__Instance__<MainForm>(ref this.m_MainForm);
                    }
                }
            }

            public GameShower m_GameShower;

            public GameShower GameShower
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    this.m_GameShower = MyProject.MyForms.Create__Instance__<GameShower>(this.m_GameShower);
                    return this.m_GameShower;
                }
                [global::System.Diagnostics.DebuggerNonUserCode]
                set
                {
                    if (this.m_GameShower != value)
                    {
                        if (value != null)
                        {
                            throw new global::System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__<GameShower>(ref this.m_GameShower);
                    }
                }
            }

            public searchF m_searchF;

            public searchF searchF
            {
                [global::System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    this.m_searchF = MyProject.MyForms.Create__Instance__<searchF>(this.m_searchF);
                    return this.m_searchF;
                }
                [global::System.Diagnostics.DebuggerNonUserCode]
                set
                {
                    if (this.m_searchF != value)
                    {
                        if (value != null)
                        {
                            throw new global::System.ArgumentException("Property can only be set to Nothing");
                        }
                        this.Dispose__Instance__<searchF>(ref this.m_searchF);
                    }
                }
            }

            [global::System.Diagnostics.DebuggerHidden]
            private static T Create__Instance__<T>(T Instance) where T : global::System.Windows.Forms.Form, new()
            {
                // A live instance is returned as is; only a missing or disposed one leads to a new
                // construction.
                if (Instance == null || Instance.IsDisposed)
                {
                    if (MyProject.MyForms.m_FormBeingCreated != null)
                    {
                        // If this type is already in the table, its constructor has led back to
                        // this property before finishing, so creation stops here.
                        if (MyProject.MyForms.m_FormBeingCreated.ContainsKey(typeof(T)))
                        {
                            throw new global::System.InvalidOperationException(global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                        }
                    }
                    else
                    {
                        MyProject.MyForms.m_FormBeingCreated = new global::System.Collections.Hashtable();
                    }
                    // The type is registered before the constructor runs so that a nested request
                    // for the same type is caught by the check above.
                    MyProject.MyForms.m_FormBeingCreated.Add(typeof(T), null);
                    try
                    {
                        return Activator.CreateInstance<T>();
                    }
                    catch (global::System.Reflection.TargetInvocationException ex)
                    {
                        // Activator wraps constructor failures in TargetInvocationException; the
                        // inner exception's message and object are passed on so the real cause
                        // shows.
                        throw new global::System.InvalidOperationException(global::Microsoft.VisualBasic.CompilerServices.Utils.GetResourceString("WinForms_SeeInnerException", new string[]
						{
							ex.InnerException.Message
						}), ex.InnerException);
                    }
                    finally
                    {
                        // Runs on success and on failure, so a form whose constructor threw can be
                        // attempted again later.
                        MyProject.MyForms.m_FormBeingCreated.Remove(typeof(T));
                    }
                }
                return Instance;
            }

            [global::System.Diagnostics.DebuggerHidden]
            private void Dispose__Instance__<T>(ref T instance) where T : global::System.Windows.Forms.Form
            {
                // Disposes the form, then sets the caller's field to default through ref, which is
                // what makes the next property read build a new form.
                instance.Dispose();
                instance = default(T);
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    // The first read on a thread creates the value with Activator; since the slot
                    // is thread-static, no lock is needed.
                    if (MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue == null)
                    {
                        MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue = Activator.CreateInstance<T>();
                    }
                    return MyProject.ThreadSafeObjectProvider<T>.m_ThreadStaticValue;
                }
            }

            [global::System.ThreadStatic]
            private static T m_ThreadStaticValue;
        }
    }
}
