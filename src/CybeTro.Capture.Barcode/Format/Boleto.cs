using System;
using System.Linq;
using System.Text;
using CybeTro.Capture.Core;

namespace CybeTro.Capture.Barcode.Format
{
    public class Boleto
    {
        /// <summary>
        /// Montar a linha digitável a partir de um barcode lido.
        /// </summary>
        /// <param name="barcodeContent">O conteúdo do código de barras.</param>
        /// <returns>A linha digitável gerada.</returns>
        public static string LinhaDigitavelFromBarcode(string barcodeContent)
        {
            return string.Empty;
        }

        /// <summary>
        /// Converter o código de barras em linha digitável (para boletos)
        /// </summary>
        /// <param name="codigoDeBarras">O código de barras do boleto.</param>
        /// <returns>A linha digitável correspondente. Se inválida, retorna vazia.</returns>
        public static string CodigoDeBarrasEmLinhaDigitavelNumerica(string codigoDeBarras)
        {
            // Validação: o código deve ser numérico e com 44 dígitos.
            if (codigoDeBarras.IsEmpty() || !codigoDeBarras.IsNumeric() || codigoDeBarras.Length != 44)
                return string.Empty;

            // Calculo baseado no layout FEBRABAN.
            // Fonte: http://www.bcb.gov.br/Nor/Sistema_de_Pagamentos/Cobranca/Boleto/Arquivos/Layout_Boleto_Bancario_Banco_do_Brasil_03_07_2013_V31.pdf
            StringBuilder linhaDigitavel = new StringBuilder();

            // Length was checked before Trim, so a padded string is rejected rather than trimmed
            // to 44 digits.
            string cod = codigoDeBarras.Trim();
            
            // Typeable line fields: bank code and currency, then digits 19 to 23 with a Mod10
            // check over all nine.
            linhaDigitavel.Append(cod.Substring(0, 3));  
            linhaDigitavel.Append(cod.Substring(3, 1));  

            linhaDigitavel.Append(cod.Substring(19, 5)); 
            linhaDigitavel.Append(CalculoMod10(linhaDigitavel.ToString()).ToString ());

            linhaDigitavel.Append(cod.Substring(24, 10));
            // Fields two and three are ten digits each, each followed by its own Mod10 check
            // digit.
            linhaDigitavel.Append(CalculoMod10(cod.Substring(24, 10)).ToString ());

            linhaDigitavel.Append(cod.Substring(34, 10));
            linhaDigitavel.Append(CalculoMod10(cod.Substring(34, 10)).ToString ());

            // The general check digit from position 4 is copied as read, not recalculated.
            linhaDigitavel.Append(cod.Substring(4, 1));  

            // Last 14 digits are the due-date factor and amount, with no check digit.
            linhaDigitavel.Append(cod.Substring(5, 14));

            return linhaDigitavel.ToString();
        }

        /// <summary>
        /// Função para gerar uma Linha Digitavel a partir de um código de barras FEBRABAN 
        /// para arrecadação e convênios.
        /// </summary>
        /// <param name="codigoDeBarras">O código de barras FEBRABAN de Arrecadação/Convênios.</param>
        /// <returns>A linha digitável. Caso inválida, retorna vazio.</returns>
        public static string CodigoDeBarrasEmLinhaDigitavelArrecadacao(string codigoDeBarras)
        {
            // Validação: o código deve ser numérico e com 44 dígitos.
            if (codigoDeBarras.IsEmpty() || !codigoDeBarras.IsNumeric() || codigoDeBarras.Length != 44)
                return string.Empty;

            // Calculo baseado no layout FEBRABAN.
            // Fonte: http://www.bcb.gov.br/Nor/Sistema_de_Pagamentos/Cobranca/Boleto/Arquivos/Layout_Boleto_Bancario_Banco_do_Brasil_03_07_2013_V31.pdf
            //        Febraban: https://cnab.com.br/codigo-de-barras/

            StringBuilder linhaDigitavel = new StringBuilder();

            string codBarras = codigoDeBarras.Trim();

            // The third digit picks the check rule: 6 or 7 means Mod10, anything else Mod11.
            if (codBarras.Substring(2, 1) == "6" || codBarras.Substring(2, 1) == "7")
            {
                // Modelo utilizando Mod10.
                linhaDigitavel.Append(codBarras.Substring(0, 11));
                // Four blocks of 11 digits, each followed by a check digit, give a 48-digit line.
                linhaDigitavel.Append(CalculoMod10(codBarras.Substring(0, 11)));

                linhaDigitavel.Append(codBarras.Substring(11, 11));
                linhaDigitavel.Append(CalculoMod10(codBarras.Substring(11, 11)));

                linhaDigitavel.Append(codBarras.Substring(22, 11));
                linhaDigitavel.Append(CalculoMod10(codBarras.Substring(22, 11)));

                linhaDigitavel.Append(codBarras.Substring(33, 11));
                linhaDigitavel.Append(CalculoMod10(codBarras.Substring(33, 11)));
            }
            else
            {
                // Modelo utilizando Mod11.
                linhaDigitavel.Append(codBarras.Substring(0, 11));
                linhaDigitavel.Append(CalculoMod11(codBarras.Substring(0, 11)));

                linhaDigitavel.Append(codBarras.Substring(11, 11));
                linhaDigitavel.Append(CalculoMod11(codBarras.Substring(11, 11)));

                linhaDigitavel.Append(codBarras.Substring(22, 11));
                linhaDigitavel.Append(CalculoMod11(codBarras.Substring(22, 11)));

                linhaDigitavel.Append(codBarras.Substring(33, 11));
                linhaDigitavel.Append(CalculoMod11(codBarras.Substring(33, 11)));
            }

            return linhaDigitavel.ToString();
        }

        /// <summary>
        /// Calcula o Módulo 10 de uma string
        /// </summary>
        /// <param name="numero">A string numérica.</param>
        /// <returns>O resto do módulo 10.</returns>
        private static int CalculoMod10(string numero)
        {
            var peso = 2;
            var soma = 0;
            var resto = 0;

            // Validação: o código deve ser numérico.
            if (numero.IsEmpty() || !numero.IsNumeric())
                throw new ArgumentException("Should contain numeric value", "numero");

            // Inverte a posição e encotra o fator conforme a regra.
            string numeroInvertido = new string(numero.Reverse().ToArray());

            // Weights alternate 2,1 from the rightmost digit; a product over 9 adds its digits, so
            // 2×7=14 adds 1+4=5.
            for (var i = 0; i < numeroInvertido.Length; i++)
            {
                char caracter = numeroInvertido[i];
                int valor = peso * (int)Char.GetNumericValue(caracter);
                if (valor > 9)
                {
                    soma += (valor / 10);
                    soma += (valor % 10);
                }
                else
                {
                    soma += valor;
                }

                peso = peso == 2 ? 1 : 2;
            }

            // The digit brings the sum up to a multiple of 10: a sum of 23 gives 7, and 30 gives
            // 0.
            resto = 10 - (soma % 10);

            return resto == 10 ? 0 : resto;
        }

        /// <summary>
        /// Calcula o Módulo 11 de uma string numérica.
        /// </summary>
        /// <param name="numero">A string numérica.</param>
        /// <returns>O resto do módulo 11.</returns>
        private static int CalculoMod11(string numero)
        {
            var peso = 2;
            var soma = 0;
            var resto = 0;

            // Validação: o código deve ser numérico.
            if (numero.IsEmpty() || !numero.IsNumeric())
                throw new ArgumentException("Should contain numeric value", "numero");

            // Weights run 2 to 9 from the rightmost digit and then start again at 2.
            numero.ToCharArray().Reverse().ToList().ForEach(f =>
            {
                soma += Convert.ToInt32(f.ToString()) * peso;
                peso = peso == 9 ? 2 : peso + 1;
            });

            // A remainder of 0 or 1 gives 0; otherwise the digit is 11 minus the remainder, e.g. a
            // remainder of 4 gives 7.
            resto = soma % 11;

            if (resto <= 1)
                return 0;

            if ((11 - resto) > 1)
                return 11 - resto;
            
            return 1;
        }
    }
}
