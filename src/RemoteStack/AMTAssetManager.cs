/*
 * Wraps an IHardwareAsset source in a lazy cache, one field per hardware category. Each property
 * returns its cached field, and asks the wrapped source only when that field is null, storing the
 * answer so later reads reuse it. ClearCache nulls every field, so the next read of any property
 * queries the source again. Dispose only calls ClearCache. All properties share the one source
 * passed to the constructor.
 */
using Intel.Manageability.HardwareAssets;

namespace RALSATOR.RemoteStack
{
    public class AmtAssetManager
    {
        /// <summary>
        /// The source queried on each cache miss; in this class it is only assigned by the
        /// constructor.
        /// </summary>
        private IHardwareAsset _assets;
        public AmtAssetManager(IHardwareAsset assets)
        {
            _assets = assets;
        }
        /// <summary>
        /// Only the cached results are dropped and the source is kept, so properties still work
        /// after this call and simply fetch again.
        /// </summary>
        public void Dispose()
        {
            ClearCache();
        }

        //--------------------- Data Cache Variables: ---------------------
        #region Cache
        AmtInformation AmtInfoCache;
        /// <summary>
        /// In each of these fields, null means "not fetched yet". If the source itself returns
        /// null, that cannot be told apart from a miss, so the source is asked again on every read.
        /// </summary>
        ComputerSystem ComputerSystemCache;
        BaseBoard[] BaseBoardCache = null;
        BIOSInfo[] BIOSesCache = null;
        MemoryModule[] MemoryModulesCache = null;
        MediaDevice[] MediaDevicesCache = null;
        Processor[] ProcessorsCache = null;
        PortableBattery[] BatteriesCache = null;
        Fan[] FansCache = null;
        FieldReplaceableUnit[] FRUsCache = null;
        PowerSupply[] PowerSuppliesCache = null;
        Sensor[] SensorsCache = null;

        /// <summary>
        /// Resets all twelve cache fields, so later reads return whatever the source reports at
        /// that time rather than the earlier snapshot.
        /// </summary>
        public void ClearCache()
        {
            AmtInfoCache = null;
            ComputerSystemCache = null;
            BaseBoardCache = null;
            BIOSesCache = null;
            MemoryModulesCache = null;
            MediaDevicesCache = null;
            ProcessorsCache = null;
            BatteriesCache = null;
            FansCache = null;
            FRUsCache = null;
            PowerSuppliesCache = null;
            SensorsCache = null;
        }

        public void FetchCache()
        {
        }
        #endregion Cache


        //Proxy for _assets attributes/methods:
        public AmtInformation AmtInfo
        {
            get
            {
                // The value is fetched on the first read only; after that the same instance is
                // returned until ClearCache runs.
                if (AmtInfoCache == null)
                {
                    AmtInfoCache = _assets.AmtInfo;
                }
                return AmtInfoCache;
            }
        }

        public ComputerSystem ComputerSystem
        {
            get
            {
                if (ComputerSystemCache == null)
                {
                    ComputerSystemCache = _assets.ComputerSystem;
                }
                return ComputerSystemCache;
            }
        }

        /// <summary>
        /// Callers receive the cached array itself, so changing its elements changes what later
        /// reads return until the cache is cleared.
        /// </summary>
        public BaseBoard[] BaseBoards
        {
            get
            {
                if (BaseBoardCache == null)
                {
                    BaseBoardCache = _assets.BaseBoards;
                }
                return BaseBoardCache;

            }
        }

        public BIOSInfo[] BIOSes
        {
            get
            {
                if (BIOSesCache == null)
                {
                    // BIOSes is backed by the source's BIOSesInfo member.
                    BIOSesCache = _assets.BIOSesInfo;
                }
                return BIOSesCache;
            }
        }

        public MemoryModule[] MemoryModules
        {
            get
            {
                if (MemoryModulesCache == null)
                {
                    MemoryModulesCache = _assets.MemoryModules;
                }
                return MemoryModulesCache;
            }
        }

        public MediaDevice[] MediaDevices
        {
            get
            {
                if (MediaDevicesCache == null)
                {
                    MediaDevicesCache = _assets.MediaDevices;
                }
                return MediaDevicesCache;
            }
        }

        public Processor[] Processors
        {
            get
            {
                if (ProcessorsCache == null)
                {
                    // Processors is backed by the source's CPUs member.
                    ProcessorsCache = _assets.CPUs;
                }
                return ProcessorsCache;
            }
        }
        public PortableBattery[] Batteries
        {
            get
            {
                if (BatteriesCache == null)
                {
                    BatteriesCache = _assets.Batteries;
                }
                return BatteriesCache;
            }
        }
        public Fan[] Fans
        {
            get
            {
                if (FansCache == null)
                {
                    FansCache = _assets.Fans;
                }
                return FansCache;
            }
        }
        public FieldReplaceableUnit[] FRUs
        {
            get
            {
                if (FRUsCache == null)
                {
                    FRUsCache = _assets.FRUs;
                }
                return FRUsCache;
            }
        }
        public PowerSupply[] PowerSupplies
        {
            get
            {
                if (PowerSuppliesCache == null)
                {
                    PowerSuppliesCache = _assets.PowerSupplies;
                }
                return PowerSuppliesCache;
            }
        }
        public Sensor[] Sensors
        {
            get
            {
                if (SensorsCache == null)
                {
                    // As in the other properties, an empty array from the source is cached and
                    // returned as is, while null causes a fresh query on the next read.
                    SensorsCache = _assets.Sensors;
                }
                return SensorsCache;
            }
        }
    }
}
