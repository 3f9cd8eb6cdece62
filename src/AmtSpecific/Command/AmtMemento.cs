/*
 * Holds the single AlertChangeState that commands receive in Execute. The state is set at
 * construction or later through State, and stays null with the parameterless constructor until it
 * is assigned.
 */
namespace RALSATOR.AmtSpecific.Command
{
    public class AmtMemento : IMemento<AlertChangeState>
    {
        private AlertChangeState _alert;

        public AmtMemento(AlertChangeState alert)
        {
            _alert = alert;
        }

        public AmtMemento()
        {
        }

        #region IMemento<Alert> Members

        public AlertChangeState State
        {
            get 
            { 
                return _alert; 
            }
            set 
            { 
                _alert = value; 
            }
        }
        #endregion
    }
}
