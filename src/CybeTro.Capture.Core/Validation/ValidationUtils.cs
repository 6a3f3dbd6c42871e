/*
 * Static checks for identifier and code formats: IsCPF and IsCNPJ recompute two mod-11 check
 * digits and compare them with the last two characters, ValidateModule11 checks one trailing
 * mod-11 digit with cycling weights, and ValidaDiasUteis asks CheckBusinessDate whether a date is
 * already a business day. Malformed input mostly yields false, but IsCPF throws on null and
 * ValidaDiasUteis yields true when the lookup fails.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CybeTro.Capture.Core.Validation
{
    public class ValidationUtils
    {
        /// <summary>
        /// Valida o CPF informado.
        /// </summary>
        /// <param name="cpf">CPF a ser validado.</param>
        /// <returns>Booleano indicador da validação do CPF.</returns>
        public static bool IsCPF( string cpf )
        {
            // Keeps only digits, so dots and dashes in formatted input are dropped; a null cpf
            // throws ArgumentNullException here.
            string temp = new string(cpf.Where(char.IsDigit).ToArray());

            int[] multiplicador1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            double valor = 0;

            temp = temp.Trim();
            temp = temp.Replace(".", "").Replace("-", "");

            // Fails for an empty result, i.e. input with no digits at all.
            if( !double.TryParse( temp, out valor ) )
                return false;

            // These repeated-digit values and one fixed sequence are rejected before any
            // arithmetic, as is every length other than 11.
            if( temp.Equals( "99999999999" ) ||
                temp.Equals( "88888888888" ) ||
                temp.Equals( "77777777777" ) ||
                temp.Equals( "66666666666" ) ||
                temp.Equals( "55555555555" ) ||
                temp.Equals( "44444444444" ) ||
                temp.Equals( "33333333333" ) ||
                temp.Equals( "22222222222" ) ||
                temp.Equals( "11111111111" ) ||
                temp.Equals( "00000000000" ) ||
                temp.Equals( "12345678909" ) ||
                temp.Length != 11 )
                return false;



            // First check digit: weights 10 down to 2 over the first nine digits; a remainder
            // below 2 gives 0, otherwise 11 minus the remainder. Example: a sum of 162 leaves 162
            // % 11 = 8, so the digit is 3.
            string tempCpf = temp.Substring( 0, 9 );
            int soma = 0;

            for( int i = 0; i < 9; i++ )
                soma += int.Parse( tempCpf[i].ToString() ) * multiplicador1[i];

            int resto = soma % 11;
            if( resto < 2 )
                resto = 0;
            else
                resto = 11 - resto;

            string digito = resto.ToString();
            tempCpf = tempCpf + digito;
            soma = 0;
            // The second check digit repeats the rule over ten digits, including the one just
            // computed, with weights 11 down to 2.
            for( int i = 0; i < 10; i++ )
                soma += int.Parse( tempCpf[i].ToString() ) * multiplicador2[i];

            resto = soma % 11;
            if( resto < 2 )
                resto = 0;
            else
                resto = 11 - resto;

            digito = digito + resto;

            // digito now holds both computed digits, e.g. "35", and must equal the last two
            // characters.
            return temp.EndsWith( digito );
        }

        /// <summary>
        /// True only when CheckAndGetNextBusinessDay returns exactly the given DateTime, time part
        /// included; any exception from the lookup makes the date count as valid.
        /// </summary>
        public static bool ValidaDiasUteis(DateTime dtData)
        {
            try
            {
                var nextBusinessDay = CheckBusinessDate.CheckAndGetNextBusinessDay(dtData);
                if (dtData == nextBusinessDay)
                {
                    return true;
                }
                else
                {
                    return false; 
                    
                }
                
            }
            catch (Exception)
            {
                return true;
            }

        }
        
        /// <summary>
        /// Valida o CNPJ informado.
        /// </summary>
        /// <param name="cnpj">CNPJ a ser validado.</param>
        /// <returns>Booleano indicador da validação do CNPJ.</returns>
        public static bool IsCNPJ( string cnpj )
        {

            try
            {
                // Removes dots, dash and slash and upper-cases; a null cnpj throws inside the try
                // and so yields false.
                cnpj = cnpj.Trim().Replace( ".", "" ).Replace( "-", "" ).Replace( "/", "" ).ToUpper();
                if (cnpj.Length != 14)
                {
                    return false;
                }

                // The first 12 positions may be letters or digits; the last two must be digits.
                for (int i = 0; i < 12; i++)
                {
                    if (!Char.IsLetterOrDigit(cnpj[i]))
                    {
                        return false;
                    }
                }

                for (int i = 12; i < 14; i++)
                {
                    if (!Char.IsDigit(cnpj[i]))
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

                int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
                int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

                string tempCnpj;
                int resto;
                string digito;
                int tot;

                //Calculo do primeiro digito verificador
                tempCnpj = cnpj.Substring(0, 12);
                tot = 0;
                for (int i = 0; i < 12; i++)
                {
                    // Each character contributes its code minus '0', so digits give 0 to 9 and an
                    // upper-case letter more, e.g. 'A' gives 17.
                    int n = tempCnpj[i] - '0';
                    tot += n * multiplicador1[i];
                }
                // Example: weights 5,4,3,2,9,8,7,6,5,4,3,2 giving a sum of 102 leave remainder 3,
                // so the first digit is 8; remainders 0 and 1 give 0.
                resto = (tot % 11);
                if (resto < 2)
                    resto = 0;
                else
                    resto = 11 - resto;

                digito = resto.ToString();

                //Calculo do segundo digito verificador
                tempCnpj = tempCnpj + digito;
                tot = 0;
                // The second digit covers 13 positions, the 12 plus the first digit, with weights
                // 6 down to 2.
                for (int i = 0; i < 13; i++)
                {
                    int n = tempCnpj[i] - '0';
                    tot += n * multiplicador2[i];
                }

                resto = (tot % 11);
                if (resto < 2)
                    resto = 0;
                else
                    resto = 11 - resto;

                digito += resto.ToString();

                //Comparação do resultado com os digitos informados no CNPJ
                return cnpj.EndsWith(digito);

        }

        /// <summary>
        /// Verifica módulo 11 de vários campos de um código.
        /// </summary>
        public static bool ValidateModule11( string number, int peso, char digRest10 )
        {
            bool isValid = false;

            try
            {
                number = number.Trim();

                int soma = 0;
                int digitValue = 0;

                char rest = ' ';

                // Walks leftwards from the second-to-last character, since the last is the check
                // digit, with weights 2, 3 and up to peso, then back to 2. Example with "1236" and
                // peso 9: 3*2 + 2*3 + 1*4 = 16, 16 % 11 = 5, expected digit 11 - 5 = 6, which
                // matches.
                for( int i = number.Length - 2, weight = 2; i >= 0; i-- )
                {
                    digitValue = (int)Char.GetNumericValue( number[i] );
                    // GetNumericValue returns -1 for a non-numeric character; the thrown exception
                    // is caught below and the result is false.
                    if( digitValue < 0 )
                        throw new Exception( "Número Inválido" );
                    soma = soma + (digitValue * weight);
                    if( ++weight > peso )
                        weight = 2;
                }

                // Remainder 0 maps to '0', remainder 1 to the caller's digRest10, and remainders 2
                // to 10 to the single character for 11 minus the remainder, 9 down to 1.
                int digit = soma % 11;
                if( 0 == digit )
                    rest = '0';
                else if( 1 == digit )
                    rest = digRest10;
                else
                    rest = ( 11 - digit ).ToString()[0];

                // An empty or null number throws before this comparison and is caught, so isValid
                // stays false.
                isValid = number[number.Length - 1] == rest;
            }
            catch( Exception ) { }

            return isValid;
        }



    }



}
