# Stand-in for the product's launcher script: notes that it ran, and where.
"$PWD" | Out-File ran.txt
