/*
 * Models a named, non-negative integer score with value equality and arithmetic operators. The
 * name setter rejects null or empty text, the value setter rejects negatives, and the constructor
 * runs both checks. Equality compares name and value against another instance, or only the value
 * against any object whose text parses as an integer; the int overloads of == and != rely on that
 * second path. The arithmetic operators never change the operand: each builds a new instance, and
 * subtraction clamps at zero.
 */
using System;

namespace Zalmevo.GDR
{
    /// <summary>
    /// Clase generica che definisce una caratteristica tradizionale.
    /// </summary>
    public class Caratteristica
    {
        #region Variabili private

        /// <summary>Il nome della caratteristica.</summary>
        private string sNome;
        /// <summary>Il valore della caratteristica.</summary>
        private int iValore;

        #endregion Variabili private

        #region Proprietà
        /// <summary>Il nome della caratteristica.</summary>
        public string Nome
        {
            get
            {
                return sNome;
            }
            // Only code in this assembly can rename a score, and an empty name is rejected just
            // like null.
            internal set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException();
                }

                sNome = value;
            }
        }

        /// <summary>Il valore della caratteristica.</summary>
        public virtual int Valore
        {
            get
            {
                return iValore;
            }
            set
            {
                if (value < 0)
                {
                    throw new InvalidException(Nome);
                }

                iValore = value;
            }
        }

        #endregion Proprietà

        #region Costruttore

        /// <summary>Costruttore</summary>
        /// <param name="nome">Il nome della caratteristica.</param>
        /// <param name="valore">Il valore della caratteristica.</param>
        public Caratteristica(string nome, int valore)
        {
            // The name is assigned first because a negative value throws InvalidException with
            // Nome as its argument, which would otherwise still be null.
            Nome = nome;
            Valore = valore;
        }

        #endregion Costruttore

        #region Metodi
        /// <summary>Override del metodo ToString che produce la stringa *Caratteristica.sNome: Caratteristica.iValore*.</summary>
        public override string ToString()
        {
            return Nome + Etichette.cPunti[1] + Valore;
        }

        #region Operatori
        public override int GetHashCode()
        {
            // Built from the name and the value that Equals compares.
            return ToString().GetHashCode();
        }

        public override bool Equals(object caratteristica)
        {
            if (caratteristica != null)
            {
                if (caratteristica is Caratteristica)
                {
                    Caratteristica carattTmp = (Caratteristica)caratteristica;
                    if (this.Nome == carattTmp.Nome)
                    {
                        return Valore == carattTmp.Valore;
                    }
                }
                else
                {
                    int iTmp;
                    // Any other object matches on value alone when its text parses as an integer,
                    // so a score of 12 equals the int 12 or the string "12", whatever its name.
                    if (int.TryParse(caratteristica.ToString(), out iTmp))
                    {
                        return Valore == iTmp;
                    }
                }
            }

            return false;
        }


        public static bool operator ==(Caratteristica caratteristica1, Caratteristica caratteristica2)
        {
            // A null left side equals only another null.
            return caratteristica1 is null ? caratteristica2 is null : caratteristica1.Equals(caratteristica2);
        }

        public static bool operator==(Caratteristica caratteristica,int valore)
        {
            // Boxing valore sends Equals down its integer branch, so only Valore is compared; a
            // null score never equals a number.
            return !(caratteristica is null) && caratteristica.Equals(valore);
        }

        public static bool operator !=(Caratteristica caratteristica1, Caratteristica caratteristica2)
        {
            return ! (caratteristica1 == caratteristica2);
        }

        public static bool operator !=(Caratteristica caratteristica, int valore)
        {
            return ! (caratteristica == valore);
        }


        public static Caratteristica operator ++(Caratteristica caratteristica)
        {
            // This returns a new object rather than changing the operand, so x++ rebinds x to a
            // fresh instance.
            return caratteristica + 1;
        }

        public static Caratteristica operator +(Caratteristica caratteristica, int valore)
        {
            // The result goes through the constructor, so a sum below zero throws: 2 + (-5) gives
            // -3 and fails. The new object is always this base type, even when the operand is a
            // derived one.
            return new Caratteristica(caratteristica.Nome, caratteristica.Valore + valore);
        }

        public static Caratteristica operator --(Caratteristica caratteristica)
        {
            return caratteristica - 1;
        }

        public static Caratteristica operator -(Caratteristica caratteristica, int valore)
        {
            int valtmp = caratteristica.Valore - valore;

            // Unlike +, a result below zero is clamped instead of thrown: 2 - 5 gives 0.
            if (valtmp < 0) valtmp = 0;

            return new Caratteristica(caratteristica.Nome, valtmp);
        }
        #endregion Operatori
        #endregion Metodi
    }
}
