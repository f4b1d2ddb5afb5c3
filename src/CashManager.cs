/*
 * Tracks one side's spending and unit placements against the budget and unit cap read lazily from
 * the scene's LevelConfiguration. Only the amounts spent and placed are stored. Remaining cash and
 * remaining units are derived by subtraction, so they follow whatever the level reports on each
 * read. Each write to either counter raises CashLevelChanged or UnitCountChanged, and Start calls
 * Reset so that both events fire once with zero.
 */
using System;
using UnityEngine;
#region

#endregion

public class CashManager : MonoBehaviour
{
        /// <summary>
        /// Side number that UnitDeploymentManager.GetCashManager matches to pick this manager.
        /// </summary>
        public int Side;

        public event Action CashLevelChanged;
        public event Action UnitCountChanged;

        private LevelConfiguration _levelConfiguration;

        public LevelConfiguration LevelConfiguration
        {
            get { return _levelConfiguration ?? (_levelConfiguration = FindObjectOfType<LevelConfiguration>()); }
        }

        public int InitialCash
        {
            get { return LevelConfiguration.LevelCash; }
        }

        public int CashLeft
        {
            get { return InitialCash - CashSpend; }
        }

        private int _cashSpend;
        public int CashSpend
        {
            get
            {
                return _cashSpend;
            }
            private set
            {
                _cashSpend = value;
                if (CashLevelChanged != null)
                    CashLevelChanged();
            }
        }

        /// <summary>
        /// Refunds by lowering the amount spent. For example, with 100 initial and 30 spent,
        /// AddCash(10) leaves 20 spent and 80 left.
        /// </summary>
        public void AddCash(int value)
        {
            CashSpend -= value;
        }

        public bool EnoughtCash(int price)
        {
            return CashLeft >= price;
        }

        public int InitialUnitCount
        {
            get { return LevelConfiguration.MaxUnitCount; }
        }

        public int UnitsLeft
        {
            get { return InitialUnitCount - UnitsPlaced; }
         }

        private int _unitsPlaced;
        public int UnitsPlaced
        {
            get { return _unitsPlaced; }
            private set
            {
                _unitsPlaced = value;
                if (UnitCountChanged != null)
                    UnitCountChanged();
            }
        }

        public void UnitPlaced()
        {
            UnitsPlaced += 1;
        }


        public void UnitDeleted()
        {
            UnitsPlaced -= 1;
        }

        private void Start()
        {
            Reset();
        }

        /// <summary>
        /// Sets initial values
        /// </summary>
        public void Reset()
        {
            CashSpend = 0;
            UnitsPlaced = 0;
        }

        /// <summary>
        /// When the price exceeds CashLeft, nothing is charged and no event fires. A price equal to
        /// CashLeft is still allowed and leaves zero.
        /// </summary>
        public void SpendCash(int price)
        {
            if (!EnoughtCash(price))
                return;

            CashSpend += price;
        }
}
