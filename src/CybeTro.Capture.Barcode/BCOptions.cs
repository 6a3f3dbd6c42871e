using System.Collections.Generic;

namespace CybeTro.Capture.Barcode
{
    /// <summary>
    /// Barcode Format list.
    /// </summary>
    /// <see cref="https://zxing.net/"/>
    // Bit field values (must be powers of 2)
    [System.Flags]
    public enum SDBarcodeFormat
    {
      /// <summary>
      /// Flag values combine with bitwise OR; every member must stay a distinct power of two so a
      /// combined value can be split back into formats.
      /// </summary>
      NONE                = 0,
      AZTEC               = 1 << 0,  // 2D, denso para mensagens curtas.
      CODABAR             = 1 << 1,  // 1D, etiquetas e transporte.
      CODE_39             = 1 << 2,  // 1D, logística e etiquetas.
      CODE_93             = 1 << 3,  // 1D, versão avançada do Code_39.
      CODE_128            = 1 << 4,  // 1D, boletos.
      DATA_MATRIX         = 1 << 5,  // 2D, muito call para rastreio de embalagens.
      EAN_8               = 1 << 6,  // 1D, MiniCode
      EAN_13              = 1 << 7,  // 1D, ISVN
      ITF                 = 1 << 8,  // 1R, boletos
      MAXICODE            = 1 << 9,  // 2D, triângulos.
      PDF_417             = 1 << 10, // 2D, documentos e CNH.
      QR_CODE             = 1 << 11, // 2D, muito conhecido no Brasil.
      RSS_14              = 1 << 12, // 1D, em desuso.
      RSS_EXPANDED        = 1 << 13, // 1D, em desuso.
      UPC_A               = 1 << 14, // 1D, EAN americano, Minicode.
      UPC_E               = 1 << 15, // 1D, UPC series
      UPC_EAN_EXTENSION   = 1 << 16, // 1D, UPC series.
      MSI                 = 1 << 17, // 1D, usado para texto ou numeros (MODIFIED PLESSEY)
      PLESSEY             = 1 << 18, // 1D (PLESSEY).
      // Ready to expansion.
      All_1D              = CODABAR | CODE_39 | CODE_93 | CODE_128 | EAN_8 | EAN_13 | ITF | RSS_14 | RSS_EXPANDED | UPC_A | UPC_E,
    }
    
    public class SDBarcodeOptions
    {
        public bool TryHarder { get; set; } // Optimize for time instead of accuracy). zebrinhas
        public bool TryInverted { get; set; } // Image is a lighter barcode on darker background
        public bool AutoRotate { get; set; } // Automatically Rotates to Read BarCodes Sideways
        public List<SDBarcodeFormat> AllowedFormats { get; set; }
        public int[] AllowedLengths { get; set; }
        /// <summary>
        /// Leaves AllowedFormats and AllowedLengths null, so any code reading them must allow for
        /// null.
        /// </summary>
        public SDBarcodeOptions()
        {
            TryHarder = true;
            TryInverted = false;
            AutoRotate = true;
        }
        /// <summary>
        /// Both lists are stored as given, not copied, so later changes by the caller show through.
        /// </summary>
        public SDBarcodeOptions(bool tryHarder, bool tryInverted, bool autoRotate,
            List<SDBarcodeFormat> allowedFormats,
            int[] allowedLengths)
        {
            TryHarder = tryHarder;
            TryInverted = tryInverted;
            AutoRotate = autoRotate;
            AllowedLengths = allowedLengths;
            AllowedFormats = allowedFormats;
        }
    }
}
