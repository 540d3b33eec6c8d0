using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DALVINEX
{
    /// <summary>
    /// A vehicle list of a group: its vehicles and remarks.
    /// </summary>
    public struct s_VEHICLE_FILE
    {
        public List<s_VEHICLE> Vehicles;
        public List<string> Remarks;

        public s_VEHICLE_FILE(string group)
        {
            Vehicles = new List<s_VEHICLE>();
            Remarks = new List<string>();
        }
    }

    /// <summary>
    /// Vehicle list files: UTF-8 text, a remark a line after "#", and a vehicle a line with its
    /// fields in FIELD_LST order separated by ";".
    /// </summary>
    public class VehicleListFile
    {
        public string DefaultListFileExt = ".lst";

        /// <summary>
        /// Adds the file's vehicles and remarks to the list; a missing file adds nothing.
        /// </summary>
        public void LoadFromFile(string fileName, ref s_VEHICLE_FILE list)
        {
            if (!File.Exists(fileName))
                return;
            foreach (var line in File.ReadAllLines(fileName, Encoding.UTF8))
            {
                if (line.StartsWith("#"))
                {
                    list.Remarks.Add(line.Substring(1));
                    continue;
                }
                if (line.Length == 0)
                    continue;
                var f = line.Split(';').Concat(Enumerable.Repeat("", (int)FIELD_LST.TOT_FIELDS)).ToArray();
                list.Vehicles.Add(new s_VEHICLE
                {
                    ID = f[(int)FIELD_LST.ID], Brand = f[(int)FIELD_LST.BRAND], Model = f[(int)FIELD_LST.MODEL],
                    ModelDesc = f[(int)FIELD_LST.MODEL_DESC], Engine = f[(int)FIELD_LST.ENGINE], HP = f[(int)FIELD_LST.HP],
                    Fuel = f[(int)FIELD_LST.FUEL], EngineDesc = f[(int)FIELD_LST.ENGINE_DESC], ECUModel = f[(int)FIELD_LST.ECU_MODEL],
                    ECUVersion = f[(int)FIELD_LST.ECU_VERSION], CambioType = f[(int)FIELD_LST.CAMBIO_TYPE], CambioModel = f[(int)FIELD_LST.CAMBIO_MODELLO],
                    CambioGears = f[(int)FIELD_LST.CAMBIO_MARCE], Protocol = f[(int)FIELD_LST.PROTOCOL], ProtocolID = f[(int)FIELD_LST.PROTOCOL_ID],
                    CambioProtocol = f[(int)FIELD_LST.CAMBIO_PROTOCOL], CambioProtocolID = f[(int)FIELD_LST.CAMBIO_ID_PROTOCOL], Option = f[(int)FIELD_LST.OPTION],
                    Manual = f[(int)FIELD_LST.MANUAL], DBDiff = f[(int)FIELD_LST.DBDIFF], CambioManual = f[(int)FIELD_LST.CAMBIO_MANUAL],
                    CambioDBDiff = f[(int)FIELD_LST.CAMBIO_DBDIFF], ReadECM = f[(int)FIELD_LST.ECU_READ], ReadTCM = f[(int)FIELD_LST.CAMBIO_READ],
                });
            }
        }

        public void SaveToFile(s_VEHICLE_FILE list, string fileName)
        {
            var lines = list.Remarks.Select(r => "#" + r).Concat(list.Vehicles.Select(v => string.Join(";", v.ID, v.Brand, v.Model, v.ModelDesc,
                v.Engine, v.HP, v.Fuel, v.EngineDesc, v.ECUModel, v.ECUVersion, v.CambioType, v.CambioModel, v.CambioGears, v.Protocol,
                v.ProtocolID, v.CambioProtocol, v.CambioProtocolID, v.Option, v.Manual, v.DBDiff, v.CambioManual, v.CambioDBDiff, v.ReadECM, v.ReadTCM)));
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
        }
    }
}
