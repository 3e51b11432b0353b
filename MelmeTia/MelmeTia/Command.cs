/*
 * Command objects for WPF data binding, each wrapping delegates so a view can bind a button or
 * menu to an action without code-behind. ComCommandWithPara chooses which argument to hand its
 * action, preferring a geometry name or geometry type fixed on the command over the binding's
 * CommandParameter. CommonCommand calls a parameterless action. Both forward CanExecuteChanged to
 * CommandManager.RequerySuggested only when they were given a predicate. CommandWithName pairs a
 * command with editable display text, so a list item can show a label and run its command.
 */
using System;
using System.Windows.Input;

namespace MelmeTia
{
        /*
         *  Implementation used for command binding with parameter
         */

        namespace Utility
        {
                /// <summary>
                /// Command whose action receives one object. The argument is chosen in Execute, so
                /// one action delegate can serve several commands that differ only in their stored
                /// name or type.
                /// </summary>
                public class ComCommandWithPara : ICommand
                {
                        private Action<object> m_Execute;
                        private Func<bool> m_canExecute;

                        /// <summary>
                        /// Public so callers can fix the argument after construction. When it is
                        /// not null, it overrides both the type object below and the binding
                        /// parameter.
                        /// </summary>
                        public string m_strGeomateryName;
                        /// <summary>
                        /// No constructor sets this field; callers assign it directly. Execute then
                        /// passes this object instead of the runtime parameter, but only when
                        /// m_strGeomateryName is null.
                        /// </summary>
                        public MelmeTia.RTComponentWizard.SWGeometryTypeName m_swgeometryTypeName;

                        /// <summary>
                        /// Chains to the two-argument form with a null name, which chains to the
                        /// full form with a null predicate. The command is therefore always
                        /// executable and passes the binding parameter through unless a public
                        /// field is set later.
                        /// </summary>
                        public ComCommandWithPara(Action<object> execute)
                                : this(execute, (string)null)
                        {

                        }

                        public ComCommandWithPara(Action<object> execute, string strGeometryName)
                                :this(execute, null, strGeometryName)
                        {

                        }

                        /// <summary>
                        /// The predicate may be null; CanExecute and CanExecuteChanged both treat
                        /// null as "always enabled".
                        /// </summary>
                        public ComCommandWithPara(Action<object> execute, Func<bool> canExecute, string strGeometryName)
                        {
                                m_Execute = execute;
                                m_canExecute = canExecute;
                                m_strGeomateryName = strGeometryName;
                        }

                         public bool CanExecute(object parameter)
                        {
                                // No predicate means the command is always enabled, for example
                                // for a static toolbar button.
                                if (m_canExecute == null)
                                {
                                        return true;
                                }
                                else
                                {
                                        return m_canExecute();
                                }
                        }
                        /// <summary>
                        /// Handlers are forwarded to CommandManager.RequerySuggested, which WPF
                        /// raises when enablement may have changed (focus moves, input), so bound
                        /// controls call CanExecute again. Without a predicate the answer never
                        /// changes, so subscriptions are dropped rather than forwarded.
                        /// </summary>
                        public event EventHandler CanExecuteChanged
                        {
                                add
                                {
                                        // add and remove test the same field, and m_canExecute is
                                        // only assigned in the constructor, so a handler added
                                        // here is removed from the same place.
                                        if (m_canExecute != null)
                                        {
                                                CommandManager.RequerySuggested += value;
                                        }
                                }
                                remove
                                {
                                        if (m_canExecute != null)
                                        {
                                                CommandManager.RequerySuggested -= value;
                                        }
                                }
                        }
                        /// <summary>
                        /// Argument priority is the stored name, then the stored type object, then
                        /// the parameter from the binding. Example: built with name "Pipe" and
                        /// bound with CommandParameter 5, the action receives "Pipe" and the 5 is
                        /// ignored.
                        /// </summary>
                        public void Execute(object parameter)
                        {
                                if (m_strGeomateryName != null)
                                {
                                        m_Execute(m_strGeomateryName);
                                }
                                else if (m_swgeometryTypeName != null)
                                {
                                        m_Execute(m_swgeometryTypeName);
                                }
                                else
                                {
                                        m_Execute(parameter);
                                }
                        }
                }

                // Implementation used for common command 
                public class CommonCommand : ICommand
                {
                        private Action m_Execute;
                        private Func<bool> m_canExecute;
                        /// <summary>
                        /// Parameterless action with a null predicate, so the command is always
                        /// enabled and CanExecuteChanged subscriptions are ignored.
                        /// </summary>
                        public CommonCommand(Action execute)
                                : this(execute, null)
                        {
                                
                        }

                        public CommonCommand(Action execute, Func<bool> canExecute)
                        {
                                m_Execute = execute;
                                m_canExecute = canExecute;
                        }

                        public bool CanExecute(object parameter)
                        {
                                if (m_canExecute == null)
                                {
                                        return true;
                                }
                                else
                                {
                                        return m_canExecute();
                                }
                        }
                        public event EventHandler CanExecuteChanged
                        {
                                add
                                {
                                        if (m_canExecute != null)
                                        {
                                                CommandManager.RequerySuggested += value;
                                        }
                                }
                                remove
                                {
                                        if (m_canExecute != null)
                                        {
                                                CommandManager.RequerySuggested -= value;
                                        }
                                }
                        }
                        /// <summary>
                        /// The binding parameter is discarded because the action takes no
                        /// arguments.
                        /// </summary>
                        public void Execute(object parameter)
                        {
                                m_Execute();
                        }
                }

                /// <summary>
                /// Display text plus a command, for binding in item templates. The command
                /// reference is readonly after construction, while the label can be renamed through
                /// DisplayName.
                /// </summary>
                public class CommandWithName
                {
                        private string m_DisplayName;
                        private readonly ICommand m_CommandExecute;

                        public CommandWithName(string name, ICommand commandExecute)
                        {
                                m_DisplayName = name;
                                m_CommandExecute = commandExecute;
                        }

                        public string DisplayName
                        {
                                get
                                {
                                        return m_DisplayName;
                                }
                                set
                                {
                                        m_DisplayName = value;
                                }
                        }

                        public ICommand CommandExecute
                        {
                                get
                                {
                                        return m_CommandExecute;
                                }
                        }
                }
        }
}
