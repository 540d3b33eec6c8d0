using CommonResources;

namespace DALVINEX
{
	/// <summary>
	/// Column order of catalogue data records; each value is the zero-based index of a column, and
	/// TOT_FIELDS gives the count, 18.
	/// </summary>
	enum FIELD_DAT
	{
		ID = 0,
		BRAND,
		MODEL,
		MODEL_DESC,
		ENGINE,
		HP,
		FUEL,
		ENGINE_DESC,
		ECU_MODEL,
		ECU_VERSION,
		CAMBIO_TYPE,
		CAMBIO_MODELLO,
		CAMBIO_MARCE,
		PROTOCOL,
		PROTOCOL_ID,
		CAMBIO_PROTOCOL,
		CAMBIO_ID_PROTOCOL,
		OPTION,
		TOT_FIELDS
	}
	/// <summary>
	/// Column order of catalogue list records: the same first 18 columns as FIELD_DAT, followed by
	/// manual, difference database and read-type columns for engine and gearbox.
	/// </summary>
	enum FIELD_LST
	{
		ID = 0,
		BRAND,
		MODEL,
		MODEL_DESC,
		ENGINE,
		HP,
		FUEL,
		ENGINE_DESC,
		ECU_MODEL,
		ECU_VERSION,
		CAMBIO_TYPE,
		CAMBIO_MODELLO,
		CAMBIO_MARCE,
		PROTOCOL,
		PROTOCOL_ID,
		CAMBIO_PROTOCOL,
		CAMBIO_ID_PROTOCOL,
		OPTION,
		MANUAL,
		DBDIFF,
		CAMBIO_MANUAL,
		CAMBIO_DBDIFF,
		ECU_READ,
		CAMBIO_READ,
		/// <summary>
		/// TOT_FIELDS must stay the last member, so its value equals the column count (24 here);
		/// adding a column means inserting it before this line.
		/// </summary>
		TOT_FIELDS //	QUESTO VA SEMPRE ALLA FINE
	}

	/// <summary>
	/// One catalogue entry, with all values kept as strings.
	/// </summary>
	public struct s_VEHICLE
	{
		public string ID;				// Progetto vettura
		public string Brand;			// Marca
		public string Model;			// Modello
		public string ModelDesc;		// Descrizione
		public string Engine;			// Codice motore
		public string HP;				// Potenza
		public string Fuel;				// Carburante
		public string EngineDesc;		// Descrizione motore
		public string ECUModel;			// Codice centralina
		public string ECUVersion;		// Versione software centralina
		public string CambioType;		// Tipo cambio
		public string CambioModel;		// Modello cambio
		public string CambioGears;		// Numero marce
		public string Protocol;			// Protocollo
		public string ProtocolID;		// Identificazione
		public string CambioProtocol;	// Protocollo
		public string CambioProtocolID;	// Identificazione
		public string Option;			// Contiene optional delle apparecchiature utilizzate
		public string Manual;			// Nome del manuale
		public string DBDiff;			// Nome del Database delle differenze
		public string CambioManual;		// Nome del manuale
		public string CambioDBDiff;		// Nome del Database delle differenze
		public string ReadECM;			// Tipo lettura centralina
		public string ReadTCM;			// Tipo lettura cambio
	}
}
